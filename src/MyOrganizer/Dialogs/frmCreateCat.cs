/*
 * Asks for a category name and creates a table for it through the SQLiteHelper the caller
 * supplies. The caller sets sqliteHelper and the three column arrays before Create can be used.
 * Create cleans the name and rejects an empty or existing name with a message, leaving the dialog
 * open. Otherwise it creates the table, stores the cleaned name and closes with OK. Cancel closes
 * through the button's own DialogResult setting.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MyOrganizer.Properties;

namespace MyOrganizer.Dialogs
{
    /// <summary>
    /// Creates a category, which is a table with the columns handed in by the caller. On OK the
    /// table exists and createdCategory holds the name it got.
    /// </summary>
    public class frmCreateCat : Form
    {
        public SQLiteHelper.SQLiteHelper sqliteHelper;
        public DbType[] dbTypes;
        public string[] dbColNames;
        public bool[] allowNulls;
        public string createdCategory;

        private IContainer components;
        private Label lblName;
        private TextBox txtName;
        private Button btnCreate;
        private Button btnCancel;

        public frmCreateCat()
        {
            InitializeComponent();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // The helper strips special characters from table names, so the checks use the name
            // the table will really get. SQLite compares table names without case.
            string name = SQLiteHelper.SQLiteHelper.RemoveSpecialCharacters(txtName.Text);
            // Text made only of stripped characters also ends up empty here.
            if (name == "")
            {
                MessageBox.Show("Please enter a name made of letters, digits, dots or underscores.", "No Name",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (string table in sqliteHelper.GetTableNames())
            {
                // An existing table "Work" blocks the name "work".
                if (String.Equals(table, name, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("A category named " + table + " already exists.", "Category Exists",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // The column arrays are passed straight through without being checked here.
            sqliteHelper.CreateTable(name, dbColNames, allowNulls, dbTypes);
            createdCategory = name;
            // Setting DialogResult closes the modal dialog. createdCategory is set first, so the
            // caller can read it once ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }

        private void frmCreateCat_Load(object sender, EventArgs e)
        {
            Icon = Resources.MyOrganizerIcon;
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
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.btnCreate = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(12, 9);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Category name:";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(12, 28);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(260, 20);
            this.txtName.TabIndex = 0;
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new Point(116, 58);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new Size(75, 23);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.Text = "Create";
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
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
            // frmCreateCat
            // 
            this.AcceptButton = this.btnCreate;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 93);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateCat";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Create A New Category";
            this.Load += new EventHandler(this.frmCreateCat_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
