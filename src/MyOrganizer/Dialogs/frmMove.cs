/*
 * Moves a note between categories, which are tables. The caller fills the public note fields, the
 * column arrays and cbCategories. OK pairs each column name and type with the matching value and
 * inserts the row into the chosen category. It then deletes the row with that ID from the source
 * category and closes with OK. Because the insert runs first, the delete never runs if CreateEntry
 * throws, and the note stays in its own category.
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
    /// Moves one note: OK adds it with all its values to the category chosen in cbCategories,
    /// then deletes it from its own category.
    /// </summary>
    public class frmMove : Form
    {
        #region Variables
        public SQLiteHelper.SQLiteHelper sqliteHelper;
        public string[] dbColNames;
        public bool[] allowNulls;
        public DbType[] dbTypes;
        public string dbFile;

        /// <summary>
        /// ID is not among the copied values; it only selects the row to delete from the source
        /// category.
        /// </summary>
        public string ID;
        public string category;
        public string name;
        public string datecreated;
        public string datemodified;
        public string reminder;
        public string content;
        #endregion

        private IContainer components;
        private Label lblMove;
        public ComboBox cbCategories;
        private Button btnOK;
        private Button btnCancel;

        public frmMove()
        {
            InitializeComponent();
        }

        private void frmMove_Load(object sender, EventArgs e)
        {
            Icon = Resources.MyOrganizerIcon;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // In dbColNames order: Name, DateCreated, DateModified, Reminder, Content.
            string[] values = new string[] { name, datecreated, datemodified, reminder, content };
            EntryList entryList = new EntryList();
            // The loop is bounded by dbColNames.Length, and the same index is used in dbTypes and
            // values.
            for (int i = 0; i < dbColNames.Length; i++)
            {
                entryList.Add(dbColNames[i], dbTypes[i], values[i]);
            }

            sqliteHelper.CreateEntry(cbCategories.SelectedItem.ToString(), entryList);
            // category is the source table, and cbCategories gives the destination.
            sqliteHelper.DeleteEntry(category, "ID", ID);
            DialogResult = DialogResult.OK;
        }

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
            this.lblMove = new Label();
            this.cbCategories = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblMove
            // 
            this.lblMove.AutoSize = true;
            this.lblMove.Location = new Point(12, 9);
            this.lblMove.Name = "lblMove";
            this.lblMove.Text = "Move the note to:";
            // 
            // cbCategories
            // 
            this.cbCategories.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCategories.Location = new Point(12, 28);
            this.cbCategories.Name = "cbCategories";
            this.cbCategories.Size = new Size(260, 21);
            this.cbCategories.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(116, 58);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Move";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 58);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // frmMove
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 93);
            this.Controls.Add(this.lblMove);
            this.Controls.Add(this.cbCategories);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMove";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Move Note";
            this.Load += new EventHandler(this.frmMove_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
