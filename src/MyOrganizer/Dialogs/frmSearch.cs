/*
 * Shows search results in a four-column list that the caller fills through the public listVnotes.
 * Double-clicking a row opens its RTF note in a viewer, Escape closes the window, and closing it
 * ends the application when no other form remains open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyOrganizer.Properties;

namespace MyOrganizer.Dialogs
{
    public class frmSearch : Form
    {
        private IContainer components;
        public ListView listVnotes;
        private ColumnHeader colName;
        private ColumnHeader colDate;
        private ColumnHeader colReminder;
        private ColumnHeader colCat;

        public frmSearch()
        {
            InitializeComponent();
        }

        private void listVnotes_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            frmViewer viewer = new frmViewer();
            // The note is read from subitem 4, a fifth value per row that has no column of its
            // own, so the caller must add it.
            viewer.rtbView.Rtf = listVnotes.SelectedItems[0].SubItems[4].Text;
            viewer.Show();
        }

        private void frmSearch_Load(object sender, EventArgs e)
        {
            Icon = Resources.MyOrganizerIcon;
        }

        private void frmSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so Escape reaches this handler even while the list has focus.
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void frmSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the application when no other form is still open. Under Mono this form is no
            // longer listed in OpenForms here, so the other forms are looked for, not counted.
            foreach (Form form in Application.OpenForms)
                if (form != this)
                    return;
            Application.Exit();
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
            this.listVnotes = new ListView();
            this.colName = new ColumnHeader();
            this.colDate = new ColumnHeader();
            this.colReminder = new ColumnHeader();
            this.colCat = new ColumnHeader();
            this.SuspendLayout();
            // 
            // listVnotes
            // 
            this.listVnotes.Columns.AddRange(new ColumnHeader[] {
            this.colName,
            this.colDate,
            this.colReminder,
            this.colCat});
            this.listVnotes.Dock = DockStyle.Fill;
            this.listVnotes.FullRowSelect = true;
            this.listVnotes.Location = new Point(0, 0);
            this.listVnotes.MultiSelect = false;
            this.listVnotes.Name = "listVnotes";
            this.listVnotes.Size = new Size(620, 299);
            this.listVnotes.TabIndex = 2;
            this.listVnotes.UseCompatibleStateImageBehavior = false;
            this.listVnotes.View = View.Details;
            this.listVnotes.MouseDoubleClick += new MouseEventHandler(this.listVnotes_MouseDoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 186;
            // 
            // colDate
            // 
            this.colDate.Text = "Date Created";
            this.colDate.Width = 193;
            // 
            // colReminder
            // 
            this.colReminder.Text = "Reminder";
            this.colReminder.Width = 136;
            // 
            // colCat
            // 
            this.colCat.Text = "Category";
            this.colCat.Width = 88;
            // 
            // frmSearch
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(620, 299);
            this.Controls.Add(this.listVnotes);
            this.KeyPreview = true;
            this.Name = "frmSearch";
            this.Text = "Search Resaults";
            this.FormClosed += new FormClosedEventHandler(this.frmSearch_FormClosed);
            this.Load += new EventHandler(this.frmSearch_Load);
            this.KeyDown += new KeyEventHandler(this.frmSearch_KeyDown);
            this.ResumeLayout(false);

        }




    }
}
