/*
 * Collects feedback from the form's fields and posts it to a web endpoint without blocking the UI.
 * Send validates the comment, locks the controls and passes six values to the shared
 * BackgroundWorker. DoWork builds the query URL, sends the request and reports one message through
 * ReportProgress, which ProgressChanged shows before closing the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Web;

namespace MyLib.Forms
{
    public partial class frmFeedback : Form
    {
        /// <summary>
        /// Send is disabled before this worker starts, so the button never calls RunWorkerAsync
        /// while it is busy.
        /// </summary>
        BackgroundWorker bgWorker = new BackgroundWorker();

        public frmFeedback()
        {
            InitializeComponent();

            // DoWork returns its result only through ReportProgress, which throws unless this is
            // set.
            bgWorker.WorkerReportsProgress = true;
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
        }

        private void frmFeedback_Load(object sender, EventArgs e)
        {
            // Selects "Report Bug" so SelectedItem is never null when Send reads it.
            cbChoose.SelectedIndex = 0;

            // Make the prompt text.
            txtName.SetPromtText();
            txtEmail.SetPromtText();
            txtComment.SetPromtText();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // If no comment is specified, show msg.
            if (txtComment.Text == txtComment.PromptText ||
                txtComment.Text == "" || txtComment.Text == " ")
            {
                // Only the prompt, an empty string and a single space count as missing; two spaces
                // pass.
                MessageBox.Show("Please describe the bug or feature.", "Info",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Nothing re-enables these, since the form closes once the worker reports.
            txtName.Enabled = false;
            txtEmail.Enabled = false;
            btnSend.Enabled = false;
            txtComment.Enabled = false;
            cbChoose.Enabled = false;
            cbxOS.Enabled = false;
            btnSend.Text = "Please Wait...";
            btnCancel.Enabled = false;

            // Slots: 0 product and version, 1 report type, 2 OS, 3 comment, 4 name, 5 email; only
            // 3 to 5 are URL-encoded.
            string[] args = new string[6];
            
            args[0] = Application.ProductName.ToLower() + " v" + Application.ProductVersion;

            args[1] = cbChoose.SelectedItem.ToString();

            if (this.cbxOS.Checked)
                args[2] = Environment.OSVersion.Platform.ToString() + " " + Environment.OSVersion.VersionString;
            else
                args[2] = "NotProvided";

            args[3] = HttpUtility.UrlEncode(txtComment.Text);

            // A field still showing its prompt counts as not filled in.
            if (txtName.Text == txtName.PromptText)
                args[4] = "NotProvided";
            else
                args[4] = HttpUtility.UrlEncode(txtName.Text);

            if (txtEmail.Text == txtEmail.PromptText)
                args[5] = "NotProvided";
            else
                args[5] = HttpUtility.UrlEncode(txtEmail.Text);

            bgWorker.RunWorkerAsync(args);
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string[] args = (string[])e.Argument;

                // Report type and OS travel inside the arg2 value, after the comment, separated by
                // CRLF.
                string query = "http://reports.example/feedback.php?arg1=" +
                               args[0] + "&arg2=" + args[3] +
                               "\r\n ReportType: " + args[1] +
                               "\r\nOSVersion: " + args[2] + "\r\n" +
                               "&arg3=" + args[4] + "&arg4=" + args[5];

                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(query);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.GetResponse().Close();

                bgWorker.ReportProgress(0, "Feedback Sent. Thank you.");
            }
            catch (Exception ex)
            {
                // Both messages start with "Error", the prefix ProgressChanged uses to tell
                // failure from success.
                if (ex.Message.StartsWith("The remote name"))
                    bgWorker.ReportProgress(0, "Error: Could not connect, make sure you're connected to the internet." + Environment.NewLine + "Please try again later.");
                else
                    bgWorker.ReportProgress(0, "Error: " + ex.Message + Environment.NewLine + "Please try again later.");
            }
        }
        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, which started the worker; either message closes the form.
            if (e.UserState.ToString().StartsWith("Error"))
            {
                MessageBox.Show(e.UserState.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else
            {
                MessageBox.Show(e.UserState.ToString(), "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
        }

        private void frmFeedback_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
