/*
 * Edits a single note. The caller sets sqliteHelper, the column arrays and the category list, and
 * for an edit also tag and the control contents. Save stamps the current time, builds the row
 * values and rejects blank values in columns that disallow null. It then inserts into the chosen
 * category, or updates the row there whose ID equals tag. Finally it raises createdEditedEvent and
 * closes. The toolbar changes only the style or colour of the current selection in rtbView.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MyOrganizer.Properties;
using SQLiteHelper;

namespace MyOrganizer.Dialogs
{
    /// <summary>
    /// Creates a note, or edits the note whose ID is in tag. The caller fills the category list and
    /// hands in the column arrays; after saving, createdEditedEvent is raised and the form closes.
    /// </summary>
    public class frmNoteView : Form
    {
        #region Variables
        public SQLiteHelper.SQLiteHelper sqliteHelper;
        public string[] dbColNames;
        public bool[] allowNulls;
        public DbType[] dbTypes;
        /// <summary>
        /// The ID of the note being edited; null for a new note.
        /// </summary>
        public string tag;

        /// <summary>
        /// Hours, minutes and seconds come first, then day-month-year, separated by " - ".
        /// </summary>
        private string timeFormat = "HH:mm:ss - dd-MM-yyyy";
        // A reminder is stored in a form that DateTime.Parse reads back when the note is edited.
        private string reminderFormat = "yyyy-MM-dd HH:mm";
        #endregion

        #region Controls
        private IContainer components;
        private Panel pnlTop;
        private Label lblName;
        public TextBox txtName;
        private Label lblCategory;
        public ComboBox cbCategory;
        private ToolStrip toolFormat;
        private ToolStripButton btnBold;
        private ToolStripButton btnItalic;
        private ToolStripButton btnUnderline;
        private ToolStripButton btnTextColor;
        private ToolStripButton btnBackColor;
        public RichTextBox rtbView;
        private Panel pnlBottom;
        public CheckBox cbxEnableReminder;
        public DateTimePicker dtpReminder;
        public Button btnSave;
        private Button btnCancel;
        #endregion

        public event EventHandler createdEditedEvent;

        public frmNoteView()
        {
            InitializeComponent();
            // Callers set rtbView.Rtf before showing the form; under Mono a rich text box keeps that
            // formatting only when it already has its window handle.
            IntPtr handle = rtbView.Handle;
        }

        private void frmNoteView_Load(object sender, EventArgs e)
        {
            Icon = Resources.MyOrganizerIcon;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // One timestamp fills both date columns, so a new note's created and modified values
            // are equal.
            string now = DateTime.Now.ToString(timeFormat);
            // With the reminder unticked an empty string is stored. It fails the check below only
            // if the Reminder column disallows null.
            string reminder = cbxEnableReminder.Checked ? dtpReminder.Value.ToString(reminderFormat) : "";
            // In dbColNames order: Name, DateCreated, DateModified, Reminder, Content.
            string[] values = new string[] { txtName.Text, now, now, reminder, rtbView.Rtf };

            EntryList entryList = new EntryList();
            for (int i = 0; i < dbColNames.Length; i++)
            {
                // Trim makes a name of only spaces count as missing. The check runs before the
                // DateCreated skip, but that value is never blank.
                if (!allowNulls[i] && values[i].Trim() == "")
                {
                    MessageBox.Show("Please enter the note's " + dbColNames[i] + ".", "Missing " + dbColNames[i],
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // An edited note keeps the date it was created.
                if (tag != null && dbColNames[i] == "DateCreated")
                    continue;
                entryList.Add(dbColNames[i], dbTypes[i], values[i]);
            }

            // With tag null the note is inserted. Otherwise the row whose ID equals tag is updated
            // in whichever category is selected at save time.
            if (tag == null)
                sqliteHelper.CreateEntry(cbCategory.SelectedItem.ToString(), entryList);
            else
                sqliteHelper.UpdateEntry(cbCategory.SelectedItem.ToString(), entryList, "ID", tag);

            // The null check covers the case where no caller subscribed. The event carries no
            // EventArgs.
            if (createdEditedEvent != null)
                createdEditedEvent(this, null);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cbxEnableReminder_CheckedChanged(object sender, EventArgs e)
        {
            // The picker starts disabled in the designer and is usable only while the box is
            // ticked.
            dtpReminder.Enabled = cbxEnableReminder.Checked;
        }

        #region Formatting
        private void btnBold_Click(object sender, EventArgs e)
        {
            ToggleStyle(FontStyle.Bold);
        }

        private void btnItalic_Click(object sender, EventArgs e)
        {
            ToggleStyle(FontStyle.Italic);
        }

        private void btnUnderline_Click(object sender, EventArgs e)
        {
            ToggleStyle(FontStyle.Underline);
        }

        /// <summary>
        /// SelectionFont is null when the selection mixes fonts; the box's font stands in then.
        /// </summary>
        private void ToggleStyle(FontStyle style)
        {
            Font font = rtbView.SelectionFont ?? rtbView.Font;
            // XOR flips just the requested bit, so Bold|Italic with Bold gives Italic, and
            // applying it again restores Bold.
            rtbView.SelectionFont = new Font(font, font.Style ^ style);
        }

        private void btnTextColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            // Cancelling the dialog leaves the selection's colour unchanged.
            if (colorDialog.ShowDialog() == DialogResult.OK)
                rtbView.SelectionColor = colorDialog.Color;
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            // This sets the highlight behind the selected text, not the box's own background.
            if (colorDialog.ShowDialog() == DialogResult.OK)
                rtbView.SelectionBackColor = colorDialog.Color;
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked controls are laid out from the last one added, so pnlBottom, pnlTop and
        /// toolFormat claim their edges before rtbView fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new Panel();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblCategory = new Label();
            this.cbCategory = new ComboBox();
            this.toolFormat = new ToolStrip();
            this.btnBold = new ToolStripButton();
            this.btnItalic = new ToolStripButton();
            this.btnUnderline = new ToolStripButton();
            this.btnTextColor = new ToolStripButton();
            this.btnBackColor = new ToolStripButton();
            this.rtbView = new RichTextBox();
            this.pnlBottom = new Panel();
            this.cbxEnableReminder = new CheckBox();
            this.dtpReminder = new DateTimePicker();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.pnlTop.SuspendLayout();
            this.toolFormat.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblName);
            this.pnlTop.Controls.Add(this.txtName);
            this.pnlTop.Controls.Add(this.lblCategory);
            this.pnlTop.Controls.Add(this.cbCategory);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(520, 36);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(9, 11);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(55, 8);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(240, 20);
            this.txtName.TabIndex = 0;
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new Point(305, 11);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Text = "Category:";
            // 
            // cbCategory
            // 
            this.cbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCategory.Location = new Point(365, 8);
            this.cbCategory.Name = "cbCategory";
            this.cbCategory.Size = new Size(145, 21);
            this.cbCategory.TabIndex = 1;
            // 
            // toolFormat
            // 
            this.toolFormat.GripStyle = ToolStripGripStyle.Hidden;
            this.toolFormat.Items.AddRange(new ToolStripItem[] {
                this.btnBold,
                this.btnItalic,
                this.btnUnderline,
                this.btnTextColor,
                this.btnBackColor});
            this.toolFormat.Name = "toolFormat";
            // 
            // btnBold
            // 
            this.btnBold.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnBold.Image = Resources.format_Bold_16xLG;
            this.btnBold.Name = "btnBold";
            this.btnBold.Text = "Bold";
            this.btnBold.Click += new EventHandler(this.btnBold_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnItalic.Image = Resources.format_Italics_16xLG;
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Text = "Italic";
            this.btnItalic.Click += new EventHandler(this.btnItalic_Click);
            // 
            // btnUnderline
            // 
            this.btnUnderline.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnUnderline.Image = Resources.format_Underline_16xLG;
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Text = "Underline";
            this.btnUnderline.Click += new EventHandler(this.btnUnderline_Click);
            // 
            // btnTextColor
            // 
            this.btnTextColor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnTextColor.Image = Resources.text_color_26;
            this.btnTextColor.Name = "btnTextColor";
            this.btnTextColor.Text = "Text Colour";
            this.btnTextColor.Click += new EventHandler(this.btnTextColor_Click);
            // 
            // btnBackColor
            // 
            this.btnBackColor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnBackColor.Image = Resources.bg_color_26;
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Text = "Background Colour";
            this.btnBackColor.Click += new EventHandler(this.btnBackColor_Click);
            // 
            // rtbView
            // 
            this.rtbView.Dock = DockStyle.Fill;
            this.rtbView.Name = "rtbView";
            this.rtbView.TabIndex = 2;
            this.rtbView.Text = "";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.cbxEnableReminder);
            this.pnlBottom.Controls.Add(this.dtpReminder);
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(520, 38);
            // 
            // cbxEnableReminder
            // 
            this.cbxEnableReminder.AutoSize = true;
            this.cbxEnableReminder.Location = new Point(9, 10);
            this.cbxEnableReminder.Name = "cbxEnableReminder";
            this.cbxEnableReminder.TabIndex = 3;
            this.cbxEnableReminder.Text = "Reminder";
            this.cbxEnableReminder.CheckedChanged += new EventHandler(this.cbxEnableReminder_CheckedChanged);
            // 
            // dtpReminder
            // 
            this.dtpReminder.CustomFormat = "dd-MM-yyyy HH:mm";
            this.dtpReminder.Enabled = false;
            this.dtpReminder.Format = DateTimePickerFormat.Custom;
            this.dtpReminder.Location = new Point(90, 8);
            this.dtpReminder.Name = "dtpReminder";
            this.dtpReminder.Size = new Size(150, 20);
            this.dtpReminder.TabIndex = 4;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSave.Location = new Point(354, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.Location = new Point(435, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmNoteView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(520, 360);
            this.Controls.Add(this.rtbView);
            this.Controls.Add(this.toolFormat);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmNoteView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Create A New Note";
            this.Load += new EventHandler(this.frmNoteView_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.toolFormat.ResumeLayout(false);
            this.toolFormat.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
