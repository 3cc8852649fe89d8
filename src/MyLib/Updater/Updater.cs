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
        public string appExecutablePath { get; set; }
        public string xmlFileURL { get; set; }
        public bool silentUpdate;
        public bool downloadOnStartup;
        private string DownloadLocation { get; set; }
        public long AppVersion { get; set; }
        private long OnlineVersion { get; set; }
        private string UpdateURL { get; set; }
        private string UpdateType { get; set; }
        private string Param { get; set; }
        private string Changes { get; set; }
        private string FilesToDelete { get; set; }
        private string ExtractTo { get; set; }

        public event EventHandler<string> ProgressEvents;
        public Updater()
        {
            InitializeComponent();
            ProgressEvents += Updater_ProgressEvents;
        }
        private void Updater_ProgressEvents(object sender, string str)
        {
            if (str.StartsWith("Error:"))
            {
                rtbLog.Invoke(new Action(() => rtbLog.SelectionColor = Color.Red));
                rtbLog.Invoke(new Action(() => rtbLog.AppendText(str + Environment.NewLine)));
            }
            else if (str.StartsWith("New updates available") || str.StartsWith("Done."))
            {
                rtbLog.Invoke(new Action(() => rtbLog.SelectionColor = Color.Green));
                rtbLog.Invoke(new Action(() => rtbLog.AppendText(str + Environment.NewLine)));
            }
            else
            {
                rtbLog.Invoke(new Action(() => rtbLog.SelectionColor = Color.Black));
                rtbLog.Invoke(new Action(() => rtbLog.AppendText(str + Environment.NewLine)));
            }
        }

        private void Updater_Load(object sender, EventArgs e)
        {
            rtbLog.AppendText("Please save your work before checking for updates." + Environment.NewLine);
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
            btnDownload.Enabled = false;
            StartUpdate();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        public async void StartUpdate()
        {
            try
            {
                ProgressEvents(this, "Checking for updates...");
                XmlDocument xd = new XmlDocument();
                await Task.Run(() => xd.Load(xmlFileURL));
                foreach (XmlElement item in xd.DocumentElement)
                {
                    if (item.Name == "CurrentVersion") { OnlineVersion = Int64.Parse(item.InnerText.Replace(".", "")); }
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

        public async void DownloadUpdates()
        {
            try
            {
                foreach (Process pc in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(appExecutablePath)))
                {
                    pc.Kill();
                }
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
                ProgressEvents(this, "Error: " + ex.Message.ToString());
            }
            try
            {
                WebClient webClient = new WebClient();
                webClient.DownloadProgressChanged += webClient_DownloadProgressChanged;
                // download the update
                ProgressEvents(this, "New updates available... Downloading...");
                await webClient.DownloadFileTaskAsync(UpdateURL, DownloadLocation);
                ProgressEvents(this, "Update downloaded...");
                if (UpdateType == "zip")
                {
                    ProgressEvents(this, "Unpacking Update file...");
                    ZipFile.ExtractToDirectory(DownloadLocation, ExtractTo);
                    ProgressEvents(this, "Updating files...");
                    foreach (var file in Directory.GetFiles(ExtractTo, "*.*", SearchOption.AllDirectories))
                    {
                        FileInfo fi = new FileInfo(file);
                        fi.CopyTo(Path.Combine(Path.GetDirectoryName(appExecutablePath), fi.Name), true);
                    }
                    ProgressEvents(this, "Files updated successfully.");
                }
                else
                {
                // run the update
                    ProgressEvents(this, "Running Update file...");
                    Process legacyProcess = new Process();
                    ProcessStartInfo legacyProcessStartInfo = new ProcessStartInfo();
                    legacyProcessStartInfo.FileName = DownloadLocation;
                    if (Param != "None")
                    {
                        legacyProcessStartInfo.Arguments = Param;
                    }
                    legacyProcess.StartInfo = legacyProcessStartInfo;
                    legacyProcess.Start();
                    legacyProcess.WaitForExit();
                }
                    ProgressEvents(this, "Cleaning up...");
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
                ProgressEvents(this, "Error: " + ex.Message.ToString());
                try
                {
                    if (Directory.Exists(ExtractTo))
                        Directory.Delete(ExtractTo, true);
                    File.Delete(DownloadLocation);
                    ProgressEvents(this, "Done.");
                }
                catch (Exception ex1)
                {
                    ProgressEvents(this, "Error: " + ex1.Message.ToString());
                }
            }
            btnDownload.Invoke(new Action(() => { btnDownload.Enabled = true; }));
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            prgDownload.Invoke(new Action(() => { prgDownload.Value = e.ProgressPercentage; }));
        }
    }
}
