using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace MyLib.Forms
{
    /// <summary>
    /// Shows the product, version, company and copyright of the assembly, and checks xmlFileUrl
    /// for a newer version while it is open.
    /// </summary>
    public partial class frmAbout : Form
    {
        string xmlFileUrl;

        public frmAbout(string xmlFileUrl)
        {
            InitializeComponent();
            this.xmlFileUrl = xmlFileUrl;
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            lblProduct.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            lblVersion.Text = "Version " + assembly.GetName().Version.ToString();
            lblCompany.Text = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute))).Company;
            lblCopyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;

            UpdateChecker updateChecker = new UpdateChecker();
            updateChecker.updateAvilableEvent += updateChecker_updateAvilableEvent;
            updateChecker.updateNOTAvilableEvent += (s, ev) => { lblUpdate.Text = "You have the latest version, no updates available."; };
            lblUpdate.Text = "Checking for updates...";
            updateChecker.CheckForUpdates(xmlFileUrl);
        }

        /// <summary>
        /// The text asks Yes to download the update and No to exit the application.
        /// </summary>
        private void updateChecker_updateAvilableEvent(object sender, string text)
        {
            lblUpdate.Text = "A new version is available.";
            if (MessageBox.Show(text, "Update Available", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                UpdateCreator.CreateUpdater(xmlFileUrl, true, false);
            else
            {
                Application.Exit();
                // Under Mono the quit that Exit posts ends only this dialog's message loop, so the
                // exit is posted again, to run in the program's loop once the dialog has returned.
                SynchronizationContext.Current.Post(state => Application.Exit(), null);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
