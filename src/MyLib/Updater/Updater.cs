/*
 * Updates an installed application from an XML manifest. Main reads five command-line arguments
 * into an Updater form, then either starts the check at once (silent) or shows the form, whose
 * Load handler or button starts it. StartUpdate fills private fields from the manifest, and
 * DownloadUpdates reads them to fetch the package. It then stops the running application, deletes
 * the listed files, and either unpacks a zip over the program folder or runs the downloaded file.
 * Progress text flows through ProgressEvents into the colored log. On process exit, a hidden cmd
 * deletes the updater's own executable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.IO.Compression;
using System.Xml;

namespace MyLib.Updater
{
    public partial class Updater : Form
    {
        /// <summary>
        /// Full path of the application being updated; its file name picks the processes to kill
        /// and its folder receives deletions and copied files.
        /// </summary>
        public string appExecutablePath { get; set; }
        /// <summary>
        /// Location of the XML manifest, passed straight to XmlDocument.Load.
        /// </summary>
        public string xmlFileURL { get; set; }
        /// <summary>
        /// When true, Main runs the update without showing the form and Load skips its warning box.
        /// </summary>
        public bool silentUpdate;
        public bool downloadOnStartup;
        private string DownloadLocation { get; set; }
        /// <summary>
        /// Installed version; an update runs only when the manifest's CurrentVersion is strictly
        /// greater.
        /// </summary>
        public Version AppVersion { get; set; }
        private Version OnlineVersion { get; set; }
        private string UpdateURL { get; set; }
        private string UpdateType { get; set; }
        private string Param { get; set; }
        private string Changes { get; set; }
        private string FilesToDelete { get; set; }
        private string ExtractTo { get; set; }

        /// <summary>
        /// The constructor's own subscription keeps this non-null, which the direct
        /// ProgressEvents(this, ...) calls depend on.
        /// </summary>
        public event EventHandler<string> ProgressEvents;
        public Updater()
        {
            InitializeComponent();
            ProgressEvents += Updater_ProgressEvents;
        }
        private void Updater_ProgressEvents(object sender, string message)
        {
            // Color is chosen by message prefix: "Error:" is red, "New updates available" and
            // "Done." are green, anything else black. SelectionColor must be set before AppendText
            // so the new text takes it. Invoke runs each step on the control's own thread.
            if (message.StartsWith("Error:"))
            {
                rtbLog.Invoke(new Action(() => rtbLog.SelectionColor = Color.Red));
                rtbLog.Invoke(new Action(() => rtbLog.AppendText(message + Environment.NewLine)));
            }
            else if (message.StartsWith("New updates available") || message.StartsWith("Done."))
            {
                rtbLog.Invoke(new Action(() => rtbLog.SelectionColor = Color.Green));
                rtbLog.Invoke(new Action(() => rtbLog.AppendText(message + Environment.NewLine)));
            }
            else
            {
                rtbLog.Invoke(new Action(() => rtbLog.SelectionColor = Color.Black));
                rtbLog.Invoke(new Action(() => rtbLog.AppendText(message + Environment.NewLine)));
            }
        }

        private void Updater_Load(object sender, EventArgs e)
        {
            rtbLog.AppendText("Please save your work before checking for updates." + Environment.NewLine);
            // Starts the update as if the button were clicked; the null EventArgs is unused.
            if (downloadOnStartup)
            {
                if (!silentUpdate)
                {
                    MessageBox.Show("Updating will close the application, Please save your work then click OK.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    btnDownload_Click(this, null);
                }
                else
                {
                    btnDownload_Click(this, null);
                }
            }

        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Disabled so a second run cannot start while one is in progress; DownloadUpdates
            // turns it back on at its end.
            btnDownload.Enabled = false;
            StartUpdate();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Exits the whole application, not just this form.
            Application.Exit();
        }
        /// <summary>
        /// Loads the manifest on a pool thread so the window stays responsive. It reads the root's
        /// child elements by name into the private fields, then hands off to DownloadUpdates, which
        /// is async void and not awaited. Any failure while loading or parsing is reported as a
        /// connection error.
        /// </summary>
        public async void StartUpdate()
        {
            try
            {
                ProgressEvents(this, "Checking for updates...");
                XmlDocument xd = new XmlDocument();
                await Task.Run(() => xd.Load(xmlFileURL));
                foreach (XmlNode item in xd.DocumentElement)
                {
                    if (item.Name == "CurrentVersion") { OnlineVersion = new Version(item.InnerText); }
                    if (item.Name == "URL") { UpdateURL = item.InnerText; }
                    if (item.Name == "UpdateType") { UpdateType = item.InnerText; ExtractTo = Path.Combine(Path.GetTempPath(), OnlineVersion.ToString()); DownloadLocation = Path.Combine(Path.GetTempPath(), OnlineVersion.ToString() + "." + UpdateType); }
                    if (item.Name == "Parameters") { Param = item.InnerText; }
                    if (item.Name == "Changes") { Changes = item.InnerText; }
                    if (item.Name == "FilesToDelete") { FilesToDelete = item.InnerText; }
                }
                if (OnlineVersion > AppVersion) { DownloadUpdates(); }
                else
                {
                    ProgressEvents(this, "No Updates Available");
                }

            }
            catch (Exception)
            {
                ProgressEvents(this, "Error: Something Went wrong while checking for updates, Make sure you're connected to the internet.");
            }

        }

        /// <summary>
        /// Downloads the package to DownloadLocation, then stops the application and removes
        /// FilesToDelete. A zip is then copied into the program folder; any other type is run as a
        /// program and awaited. Finally the temp files are removed. Any exception outside the inner
        /// try blocks skips to the outer catch, which still tries the same cleanup.
        /// </summary>
        public async void DownloadUpdates()
        {
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    // Drives the progress bar while the file transfers.
                    webClient.DownloadProgressChanged += webClient_DownloadProgressChanged;
                    // download the update
                    ProgressEvents(this, "New updates available... Downloading...");
                    await webClient.DownloadFileTaskAsync(UpdateURL, DownloadLocation);
                }
                ProgressEvents(this, "Update downloaded...");
                if (UpdateType == "zip")
                {
                    ProgressEvents(this, "Unpacking Update file...");
                    ZipFile.ExtractToDirectory(DownloadLocation, ExtractTo);
                }
                // The application is closed and its files removed only once the update is
                // downloaded and unpacked, so a failure before leaves the install as it was.
                try
                {
                    // Matches processes by executable name without extension, e.g.
                    // C:\App\MyOrganizer.exe kills every MyOrganizer process, so its files can be
                    // overwritten.
                    foreach (Process pc in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(appExecutablePath)))
                    {
                        pc.Kill();
                    }
                    // "None" skips deletion. Otherwise names are relative to the program folder:
                    // "a.dll,b.dll" deletes both, and a value without a comma deletes one file.
                    if(FilesToDelete != "None")
                    {
                        ProgressEvents(this, "Removing unnecessary files...");
                        if (FilesToDelete.Contains(","))
                        {
                            string[] fileList = FilesToDelete.Split(',');
                            foreach(string f in fileList)
                            {
                                File.Delete(Path.Combine(Path.GetDirectoryName(appExecutablePath), f));
                            }
                        }
                        else
                        {
                            File.Delete(Path.Combine(Path.GetDirectoryName(appExecutablePath), FilesToDelete));
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Errors while killing or deleting are logged but do not stop the file update
                    // that follows.
                    ProgressEvents(this, "Error: " + ex.Message);
                }
                if (UpdateType == "zip")
                {
                    ProgressEvents(this, "Updating files...");
                    foreach (var file in Directory.GetFiles(ExtractTo, "*.*", SearchOption.AllDirectories))
                    {
                        FileInfo fi = new FileInfo(file);
                        // Each file keeps its folder, under the program folder.
                        string target = Path.Combine(Path.GetDirectoryName(appExecutablePath), file.Substring(ExtractTo.Length + 1));
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        // Overwrites existing files of the same name.
                        fi.CopyTo(target, true);
                    }
                    ProgressEvents(this, "Files updated successfully.");
                }
                else
                {
                // run the update
                    ProgressEvents(this, "Running Update file...");
                    using (Process legacyProcess = new Process())
                    {
                        ProcessStartInfo legacyProcessStartInfo = new ProcessStartInfo();
                        legacyProcessStartInfo.FileName = DownloadLocation;
                        // "None" means the downloaded program is started with no arguments.
                        if (Param != "None")
                        {
                            legacyProcessStartInfo.Arguments = Param;
                        }
                        legacyProcess.StartInfo = legacyProcessStartInfo;
                        legacyProcess.Start();
                        // Waits off the window's thread, so the window answers meanwhile.
                        await Task.Run(() => legacyProcess.WaitForExit());
                    }
                }
                    ProgressEvents(this, "Cleaning up...");
                // Removes the extraction folder if present and the downloaded package; failure
                // here is logged without the "Error:" prefix, so it shows in black.
                try
                {
                    if (Directory.Exists(ExtractTo))
                        Directory.Delete(ExtractTo, true); // delete extracted files
                    File.Delete(DownloadLocation); // clean up the update file
                    ProgressEvents(this, "Done.");
                
                }
                catch (Exception)
                {
                    ProgressEvents(this, "Error while cleaning up, please delete unnecessary files manually.");
                }
              
            }
            catch (Exception ex)
            {
                ProgressEvents(this, "Error: " + ex.Message);
                // Same cleanup as after a successful run, so a failed download or unpack leaves no
                // temp files behind when it succeeds.
                try
                {
                    if (Directory.Exists(ExtractTo))
                        Directory.Delete(ExtractTo, true);
                    File.Delete(DownloadLocation);
                    ProgressEvents(this, "Done.");
                }
                catch (Exception ex1)
                {
                    ProgressEvents(this, "Error: " + ex1.Message);
                }
            }
            // Invoke keeps the change on the button's own thread.
            btnDownload.Invoke(new Action(() => { btnDownload.Enabled = true; }));
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage is 0–100, matching the bar's default range.
            prgDownload.Invoke(new Action(() => { prgDownload.Value = e.ProgressPercentage; }));
        }
    }
}

namespace MyLib.Updater
{
    partial class Updater
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-held components only on explicit disposal, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.rtbLog = new System.Windows.Forms.RichTextBox();
            this.prgDownload = new System.Windows.Forms.ProgressBar();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rtbLog);
            this.panel1.Location = new System.Drawing.Point(13, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(283, 151);
            this.panel1.TabIndex = 0;
            // 
            // rtbLog
            // 
            this.rtbLog.BackColor = System.Drawing.SystemColors.Control;
            this.rtbLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbLog.Location = new System.Drawing.Point(0, 0);
            this.rtbLog.Name = "rtbLog";
            this.rtbLog.Size = new System.Drawing.Size(281, 149);
            this.rtbLog.TabIndex = 0;
            this.rtbLog.Text = "";
            // 
            // prgDownload
            // 
            this.prgDownload.Location = new System.Drawing.Point(13, 170);
            this.prgDownload.Name = "prgDownload";
            this.prgDownload.Size = new System.Drawing.Size(283, 10);
            this.prgDownload.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(222, 186);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(12, 186);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(204, 23);
            this.btnDownload.TabIndex = 3;
            this.btnDownload.Text = "Check and download updates";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // Updater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(308, 217);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.prgDownload);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.Name = "Updater";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Updater";
            this.Load += new System.EventHandler(this.Updater_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar prgDownload;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.RichTextBox rtbLog;
    }
}


namespace MyLib.Updater
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Registered before the argument check, so the self-delete also runs when the updater
            // is started without arguments.
            AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
            Updater updater = new Updater();

            // If there're no args then that means user is running Updater.exe directly.
            if (args.Length == 0)
            {
                MessageBox.Show("You cannot directly run this application.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Application.Exit();
                return;
            }
            if (args.Length != 0 && args[0] != null)
            {
                // bool.Parse accepts only "true" or "false" in any case, and throws on anything
                // else.
                updater.silentUpdate = bool.Parse(args[0]);
                updater.downloadOnStartup = bool.Parse(args[1]);
                updater.xmlFileURL = args[2];
                updater.AppVersion = new Version(args[3]);
                updater.appExecutablePath = args[4];
            }
            if (updater.silentUpdate)
            {
                // Runs without a message loop or visible form; progress goes only to the hidden
                // log.
                updater.StartUpdate();
            }
            else
            {
                // Shows the form; its Load handler starts the update when downloadOnStartup is
                // set.
                Application.Run(updater);
            }

        }
        private static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            /** Delete Updater.exe on exit. **/
            string PathToFileToDelete = Application.ExecutablePath;
            // The executable cannot be deleted while it runs, so a separate hidden cmd process
            // waits three seconds and then deletes it.
            Process process = new Process();
            // Configure the process using the StartInfo properties.
            ProcessStartInfo startInfo = new ProcessStartInfo();

            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.FileName = "cmd.exe";
            string timeoutValue = "timeout 3";
            string deleteFile = "del \"" + PathToFileToDelete + "\"";

            // Produces /Ctimeout 3&& del "<path>", so the delete runs only if the wait succeeds.
            startInfo.Arguments = "/C" + timeoutValue + "&& " + deleteFile;
            process.StartInfo = startInfo;
            process.Start();
        }
    }
}
