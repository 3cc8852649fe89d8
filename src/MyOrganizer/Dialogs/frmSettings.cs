/*
 * Fills the dialog's controls from a new Settings instance when the form loads, and on OK writes
 * all twelve back to another new Settings instance, so the controls are the only state carried
 * between the two steps. A non-empty password field is also sent to the helper in sqliteHelper.
 * Cancel and Esc close the dialog with DialogResult.Cancel and write nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyOrganizer.Properties;

namespace MyOrganizer.Dialogs
{
    /// <summary>
    /// Edits the user settings of Settings.cs and saves them on OK. A password typed here is set on
    /// the database through the handed helper; an empty field leaves the password as it is.
    /// </summary>
    public class frmSettings : Form
    {
        /// <summary>
        /// Used only in btnOK_Click, and only when the password field is non-empty, so it can stay
        /// unassigned when the dialog is not used to change the password.
        /// </summary>
        public SQLiteHelper.SQLiteHelper sqliteHelper;

        #region Controls
        private IContainer components;
        private Label lblOpacity;
        private NumericUpDown nudOpacity;
        private Label lblPosition;
        private ComboBox cbRemindersPosition;
        private CheckBox cbxKeepOnTop;
        private CheckBox cbxRemindersOnStartup;
        private CheckBox cbxMinimizeOnStartup;
        private CheckBox cbxLoadLastCategory;
        private CheckBox cbxGridLines;
        public CheckBox cbxAlternateColor;
        private Button btnColor;
        private CheckBox cbxBackupOnStartup;
        private Label lblBackupFolder;
        private TextBox txtBackupFolder;
        private Button btnBackupFolder;
        private Label lblDatabaseFolder;
        private TextBox txtDatabaseFolder;
        private Button btnDatabaseFolder;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;
        #endregion

        public frmSettings()
        {
            InitializeComponent();
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            Icon = Resources.MyOrganizerIcon;
            Settings settings = new Settings();
            // Settings holds opacity as a fraction and the control shows a percentage, so 0.8
            // becomes 80; the control allows 10 to 100, and a value outside that range makes this
            // assignment throw.
            nudOpacity.Value = (decimal)(settings.opacity * 100);
            cbRemindersPosition.SelectedItem = settings.RemindersPosition;
            cbxKeepOnTop.Checked = settings.keepOnTop;
            cbxRemindersOnStartup.Checked = settings.showReminders;
            cbxMinimizeOnStartup.Checked = settings.minimizeOnStartup;
            cbxLoadLastCategory.Checked = settings.LoadLastCategory;
            cbxGridLines.Checked = settings.showGridLines;
            cbxAlternateColor.Checked = settings.AlternateColor;
            // The button's back colour is the only place the chosen colour is kept until
            // btnOK_Click reads it back.
            btnColor.BackColor = settings.theColor;
            cbxBackupOnStartup.Checked = settings.backupOnStartup;
            txtBackupFolder.Text = settings.backupFolder;
            txtDatabaseFolder.Text = settings.databaseFolder;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings settings = new Settings();
            // Decimal division turns the percentage back into a fraction, so 80 / 100 gives 0.8.
            settings.opacity = (double)(nudOpacity.Value / 100);
            // In a DropDownList the text is the selected item, "Top" or "Bottom", or empty when
            // nothing is selected.
            settings.RemindersPosition = cbRemindersPosition.Text;
            settings.keepOnTop = cbxKeepOnTop.Checked;
            settings.showReminders = cbxRemindersOnStartup.Checked;
            settings.minimizeOnStartup = cbxMinimizeOnStartup.Checked;
            settings.LoadLastCategory = cbxLoadLastCategory.Checked;
            settings.showGridLines = cbxGridLines.Checked;
            settings.AlternateColor = cbxAlternateColor.Checked;
            settings.theColor = btnColor.BackColor;
            settings.backupOnStartup = cbxBackupOnStartup.Checked;
            settings.backupFolder = txtBackupFolder.Text;
            settings.databaseFolder = txtDatabaseFolder.Text;

            if (txtPassword.Text != "")
            {
                // ChangePassword runs before Password is updated, so if it throws, neither the
                // helper's Password nor the dialog result changes.
                sqliteHelper.ChangePassword(txtPassword.Text);
                sqliteHelper.Password = txtPassword.Text;
            }
            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = btnColor.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
                btnColor.BackColor = colorDialog.Color;
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            // Both browse buttons share this handler; each one's Tag is the text box it fills.
            TextBox folderBox = (TextBox)((Button)sender).Tag;
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.SelectedPath = folderBox.Text;
            if (folderDialog.ShowDialog() == DialogResult.OK)
                folderBox.Text = folderDialog.SelectedPath;
        }

        #region Designer
        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only the base
        /// disposal runs, which also disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblOpacity = new Label();
            this.nudOpacity = new NumericUpDown();
            this.lblPosition = new Label();
            this.cbRemindersPosition = new ComboBox();
            this.cbxKeepOnTop = new CheckBox();
            this.cbxRemindersOnStartup = new CheckBox();
            this.cbxMinimizeOnStartup = new CheckBox();
            this.cbxLoadLastCategory = new CheckBox();
            this.cbxGridLines = new CheckBox();
            this.cbxAlternateColor = new CheckBox();
            this.btnColor = new Button();
            this.cbxBackupOnStartup = new CheckBox();
            this.lblBackupFolder = new Label();
            this.txtBackupFolder = new TextBox();
            this.btnBackupFolder = new Button();
            this.lblDatabaseFolder = new Label();
            this.txtDatabaseFolder = new TextBox();
            this.btnDatabaseFolder = new Button();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)this.nudOpacity).BeginInit();
            this.SuspendLayout();
            // 
            // lblOpacity
            // 
            this.lblOpacity.AutoSize = true;
            this.lblOpacity.Location = new Point(12, 14);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Text = "Reminders window opacity (%):";
            // 
            // nudOpacity
            // 
            this.nudOpacity.Increment = 10;
            this.nudOpacity.Location = new Point(200, 12);
            this.nudOpacity.Minimum = 10;
            this.nudOpacity.Name = "nudOpacity";
            this.nudOpacity.Size = new Size(60, 20);
            this.nudOpacity.TabIndex = 0;
            this.nudOpacity.Value = 100;
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new Point(12, 40);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Text = "Reminders window position:";
            // 
            // cbRemindersPosition
            // 
            this.cbRemindersPosition.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRemindersPosition.Items.AddRange(new object[] { "Top", "Bottom" });
            this.cbRemindersPosition.Location = new Point(200, 37);
            this.cbRemindersPosition.Name = "cbRemindersPosition";
            this.cbRemindersPosition.Size = new Size(100, 21);
            this.cbRemindersPosition.TabIndex = 1;
            // 
            // cbxKeepOnTop
            // 
            this.cbxKeepOnTop.AutoSize = true;
            this.cbxKeepOnTop.Location = new Point(12, 66);
            this.cbxKeepOnTop.Name = "cbxKeepOnTop";
            this.cbxKeepOnTop.TabIndex = 2;
            this.cbxKeepOnTop.Text = "Keep the reminders window on top";
            // 
            // cbxRemindersOnStartup
            // 
            this.cbxRemindersOnStartup.AutoSize = true;
            this.cbxRemindersOnStartup.Location = new Point(12, 89);
            this.cbxRemindersOnStartup.Name = "cbxRemindersOnStartup";
            this.cbxRemindersOnStartup.TabIndex = 3;
            this.cbxRemindersOnStartup.Text = "Show the reminders window on startup";
            // 
            // cbxMinimizeOnStartup
            // 
            this.cbxMinimizeOnStartup.AutoSize = true;
            this.cbxMinimizeOnStartup.Location = new Point(12, 112);
            this.cbxMinimizeOnStartup.Name = "cbxMinimizeOnStartup";
            this.cbxMinimizeOnStartup.TabIndex = 4;
            this.cbxMinimizeOnStartup.Text = "Start minimized to the tray";
            // 
            // cbxLoadLastCategory
            // 
            this.cbxLoadLastCategory.AutoSize = true;
            this.cbxLoadLastCategory.Location = new Point(12, 135);
            this.cbxLoadLastCategory.Name = "cbxLoadLastCategory";
            this.cbxLoadLastCategory.TabIndex = 5;
            this.cbxLoadLastCategory.Text = "Open the last category on startup";
            // 
            // cbxGridLines
            // 
            this.cbxGridLines.AutoSize = true;
            this.cbxGridLines.Location = new Point(12, 158);
            this.cbxGridLines.Name = "cbxGridLines";
            this.cbxGridLines.TabIndex = 6;
            this.cbxGridLines.Text = "Show grid lines in the notes list";
            // 
            // cbxAlternateColor
            // 
            this.cbxAlternateColor.AutoSize = true;
            this.cbxAlternateColor.Location = new Point(12, 181);
            this.cbxAlternateColor.Name = "cbxAlternateColor";
            this.cbxAlternateColor.TabIndex = 7;
            this.cbxAlternateColor.Text = "Alternate row colour:";
            // 
            // btnColor
            // 
            this.btnColor.Location = new Point(200, 178);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new Size(60, 21);
            this.btnColor.TabIndex = 8;
            this.btnColor.Click += new EventHandler(this.btnColor_Click);
            // 
            // cbxBackupOnStartup
            // 
            this.cbxBackupOnStartup.AutoSize = true;
            this.cbxBackupOnStartup.Location = new Point(12, 206);
            this.cbxBackupOnStartup.Name = "cbxBackupOnStartup";
            this.cbxBackupOnStartup.TabIndex = 9;
            this.cbxBackupOnStartup.Text = "Back up the database on startup";
            // 
            // lblBackupFolder
            // 
            this.lblBackupFolder.AutoSize = true;
            this.lblBackupFolder.Location = new Point(12, 233);
            this.lblBackupFolder.Name = "lblBackupFolder";
            this.lblBackupFolder.Text = "Backup folder:";
            // 
            // txtBackupFolder
            // 
            this.txtBackupFolder.Location = new Point(110, 230);
            this.txtBackupFolder.Name = "txtBackupFolder";
            this.txtBackupFolder.Size = new Size(230, 20);
            this.txtBackupFolder.TabIndex = 10;
            // 
            // btnBackupFolder
            // 
            this.btnBackupFolder.Location = new Point(346, 229);
            this.btnBackupFolder.Name = "btnBackupFolder";
            this.btnBackupFolder.Size = new Size(30, 22);
            this.btnBackupFolder.TabIndex = 11;
            this.btnBackupFolder.Tag = this.txtBackupFolder;
            this.btnBackupFolder.Text = "...";
            this.btnBackupFolder.Click += new EventHandler(this.btnFolder_Click);
            // 
            // lblDatabaseFolder
            // 
            this.lblDatabaseFolder.AutoSize = true;
            this.lblDatabaseFolder.Location = new Point(12, 259);
            this.lblDatabaseFolder.Name = "lblDatabaseFolder";
            this.lblDatabaseFolder.Text = "Database folder:";
            // 
            // txtDatabaseFolder
            // 
            this.txtDatabaseFolder.Location = new Point(110, 256);
            this.txtDatabaseFolder.Name = "txtDatabaseFolder";
            this.txtDatabaseFolder.Size = new Size(230, 20);
            this.txtDatabaseFolder.TabIndex = 12;
            // 
            // btnDatabaseFolder
            // 
            this.btnDatabaseFolder.Location = new Point(346, 255);
            this.btnDatabaseFolder.Name = "btnDatabaseFolder";
            this.btnDatabaseFolder.Size = new Size(30, 22);
            this.btnDatabaseFolder.TabIndex = 13;
            this.btnDatabaseFolder.Tag = this.txtDatabaseFolder;
            this.btnDatabaseFolder.Text = "...";
            this.btnDatabaseFolder.Click += new EventHandler(this.btnFolder_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(12, 285);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "New database password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(160, 282);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(180, 20);
            this.txtPassword.TabIndex = 14;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(220, 316);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(301, 316);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(388, 351);
            this.Controls.AddRange(new Control[] {
                this.lblOpacity, this.nudOpacity, this.lblPosition, this.cbRemindersPosition,
                this.cbxKeepOnTop, this.cbxRemindersOnStartup, this.cbxMinimizeOnStartup,
                this.cbxLoadLastCategory, this.cbxGridLines, this.cbxAlternateColor, this.btnColor,
                this.cbxBackupOnStartup, this.lblBackupFolder, this.txtBackupFolder, this.btnBackupFolder,
                this.lblDatabaseFolder, this.txtDatabaseFolder, this.btnDatabaseFolder,
                this.lblPassword, this.txtPassword, this.btnOK, this.btnCancel});
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new EventHandler(this.frmSettings_Load);
            ((ISupportInitialize)this.nudOpacity).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
