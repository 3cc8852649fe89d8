/*
 * Shows a small tool window listing every stored entry whose reminder column is not empty, and
 * lets the user mark one done, delete it or open its note. On load, getSettings places the window
 * and restores keep-on-top and opacity, then getReminders rebuilds the list from sqliteHelper; an
 * empty list closes the form at once. Done and Delete write through sqliteHelper, drop the row,
 * close the form when nothing is left and raise changeOccuredEvent, while changeOccured lets other
 * code ask for a reload. contextDone_Click needs dbColNames and dbTypes to be set from outside
 * before it runs.
 */
using SQLiteHelper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;


namespace MyOrganizer.Dialogs
{
    public class frmReminders : Form
    {

        #region Variables

        /// <summary>
        /// Database access used here to read all entries, delete one by ID and update one by ID; it
        /// is public, so code outside the form can reach it.
        /// </summary>
        public SQLiteHelper.SQLiteHelper sqliteHelper = new SQLiteHelper.SQLiteHelper();

        private List<string> cats = new List<string>();
        /// <summary>
        /// Column names written back by contextDone_Click, paired by index with dbTypes and with
        /// the five rebuilt values; must be set before Done is used.
        /// </summary>
        public string[] dbColNames { get; set; }
        public bool[] allowNulls { get; set; }
        /// <summary>
        /// Column types matched by index to dbColNames, so it needs at least as many entries.
        /// </summary>
        public DbType[] dbTypes { get; set; }

        /// <summary>
        /// Window placement read from settings; only "Bottom" and "Top" move the window.
        /// </summary>
        public string formPosition;
        /// <summary>
        /// When true, an empty list closes the form without showing the no-reminders message box.
        /// </summary>
        public bool startup { get; set; }
        #endregion

        #region Controls
        private IContainer components;
        private MyLib.EnhancedListView listReminders;
        private ColumnHeader colName;
        private ContextMenuStrip contextReminders;
        private ToolStripMenuItem contextOpacity;
        private ToolStripMenuItem opacity10;
        private ToolStripMenuItem opacity20;
        private ToolStripMenuItem opacity30;
        private ToolStripMenuItem opacity40;
        private ToolStripMenuItem opacity50;
        private ToolStripMenuItem opacity60;
        private ToolStripMenuItem opacity70;
        private ToolStripMenuItem opacity80;
        private ToolStripMenuItem opacity90;
        private ToolStripMenuItem opacity100;
        private ColumnHeader colDate;
        private ToolStripMenuItem contextDelete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem contextKeepOnTop;
        private ToolStripMenuItem contextDone;
        private ToolStripSeparator toolStripSeparator3;
        #endregion

        #region Event
        /// <summary>
        /// Raised after a reminder is deleted or marked done, with this form as sender and null
        /// event arguments.
        /// </summary>
        public event EventHandler changeOccuredEvent;
        #endregion


        #region Startup
        public frmReminders(string dbfile)
        {
            InitializeComponent();

        }
        /// <summary>
        /// Applies saved settings, fills the list, then closes the form when no reminder is
        /// pending.
        /// </summary>
        private void frmReminders_Load(object sender, EventArgs e)
        {
          
           


            getSettings();
        
            

            getReminders();

         
            if (listReminders.Items.Count == 0)
            {

                Close();
                // The message box appears only when the form was not opened at startup.
                if (!startup)
                    MessageBox.Show("You have no pending reminders.", "No Reminders", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);



            }
        }
        /// <summary>
        /// Reloads the list; its EventHandler signature lets it be attached to another object's
        /// event.
        /// </summary>
        public void changeOccured(object sender, EventArgs e)
        {
            getReminders();
        }
        /// <summary>
        /// Rebuilds the list from every entry. An entry is kept only when its column 3, the
        /// reminder, is non-empty. Each row keeps the ID in Tag and, as subitems 1 to 5, entry
        /// columns 3, 4, 1, 2 and the table name; only the name and subitem 1 show under the two
        /// columns, the rest are read back by the double-click, Done and Delete handlers.
        /// </summary>
        private void getReminders()
        {
            listReminders.Items.Clear();



            foreach (ListWithName entry in sqliteHelper.GetAllEntries())
            {


                if (entry.SubItems[3] != "")
                {

                    ListViewItem lvi = new ListViewItem();



                    // The ID is the key later passed to DeleteEntry and UpdateEntry.
                    lvi.Tag = entry.Text;
                    lvi.Text = entry.SubItems[0];
                    lvi.SubItems.Add(entry.SubItems[3]);
                    lvi.SubItems.Add(entry.SubItems[4]);
                    lvi.SubItems.Add(entry.SubItems[1]);
                    lvi.SubItems.Add(entry.SubItems[2]);
                    // The table name is kept per row because each entry carries its own table, and
                    // writes must target it.
                    lvi.SubItems.Add(entry.TableName);




                    listReminders.Items.Add(lvi);


                }



            }



        }
        /// <summary>
        /// "Bottom" puts the form in the lower-right corner of the screen's working area, "Top" in
        /// the upper-right; any other value leaves the location alone. Example: a working area
        /// ending at 1920 by 1040 and a 206 by 240 window give (1714, 800) for "Bottom".
        /// </summary>
        private void getSettings()
        {
            Settings setting = new Settings();

            formPosition = setting.RemindersPosition;
            if (formPosition == "Bottom")
            {
                Rectangle desktopWorkingArea = Screen.GetWorkingArea(this);
                Location = new Point(desktopWorkingArea.Right - Size.Width, desktopWorkingArea.Bottom - Size.Height);

            }
            if (formPosition == "Top")
            {
                Rectangle desktopWorkingArea = Screen.GetWorkingArea(this);
                Location = new Point(desktopWorkingArea.Right - Size.Width, desktopWorkingArea.Top);
            }

            contextKeepOnTop.Checked = setting.keepOnTop;
            Opacity = setting.opacity;

            // The opacity is turned into invariant text to pick its menu item: 0.3 becomes "0.3"
            // and 1.0 becomes "1"; a value off the ten steps leaves every item unchecked.
            switch (setting.opacity.ToString(CultureInfo.InvariantCulture))
            {
                case "0.1":
                    opacity10.Checked = true;
                    break;
                case "0.2":
                    opacity20.Checked = true;
                    break;
                case "0.3":
                    opacity30.Checked = true;
                    break;
                case "0.4":
                    opacity40.Checked = true;
                    break;
                case "0.5":
                    opacity50.Checked = true;
                    break;
                case "0.6":
                    opacity60.Checked = true;
                    break;
                case "0.7":
                    opacity70.Checked = true;
                    break;
                case "0.8":
                    opacity80.Checked = true;
                    break;
                case "0.9":
                    opacity90.Checked = true;
                    break;
                case "1":
                    opacity100.Checked = true;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region ListView
        /// <summary>
        /// Opens the selected reminder's note in a new viewer window.
        /// </summary>
        private void listReminders_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            frmViewer viewer = new frmViewer();
            // Subitem 2 holds entry column 4, the note as RTF.
            viewer.rtbView.Rtf = listReminders.SelectedItems[0].SubItems[2].Text;
            viewer.Show();
        }
        #endregion

        #region ContextMenu
        /// <summary>
        /// Deletes the selected row's entry by ID from the table stored in subitem 5, then removes
        /// the row; if that was the last row the form closes before subscribers are told.
        /// </summary>
        private void contextDelete_Click(object sender, EventArgs e)
        {
            sqliteHelper.DeleteEntry(listReminders.SelectedItems[0].SubItems[5].Text, "ID", listReminders.SelectedItems[0].Tag.ToString());
            listReminders.Items.Remove(listReminders.SelectedItems[0]);
            checkList();
            changeOccuredEvent(this, null);
        }


        /// <summary>
        /// completes the reminder
        /// changes the time col to ""
        /// finds all info and replaces and calls sqlite updateEntry
        /// </summary>
        private void contextDone_Click(object sender, EventArgs e)
        {

            // The row's subitems hold entry columns in a different order from the table, so each
            // value is picked by its subitem index.
            string name = listReminders.SelectedItems[0].Text;
            string content = listReminders.SelectedItems[0].SubItems[2].Text;
            string dateCreated = listReminders.SelectedItems[0].SubItems[3].Text;
            string dateModified = listReminders.SelectedItems[0].SubItems[4].Text;
            string tableName = listReminders.SelectedItems[0].SubItems[5].Text;
            string id = listReminders.SelectedItems[0].Tag.ToString();
            EntryList entryList = new EntryList();
            // Undoes the row remapping so that values line up with entry columns 0..4: name, date
            // created, date modified, the cleared reminder column, content. dbColNames and dbTypes
            // must be set beforehand, in this same order, with no more than five entries.
            string[] values = new string[] { name, dateCreated, dateModified, "", content };

            for (int i = 0; i < dbColNames.Length; i++)
            {

                entryList.Add(dbColNames[i], dbTypes[i], values[i]);

            }

            // Writes the row back by ID with the reminder column cleared, so getReminders no
            // longer lists it.
            sqliteHelper.UpdateEntry(tableName, entryList, "ID", id);



            listReminders.Items.Remove(listReminders.SelectedItems[0]);
            checkList();
            changeOccuredEvent(this, null);
        }

       
        /// <summary>
        /// Closes the form once the last reminder is removed; called after Delete and Done.
        /// </summary>
        private void checkList()
        {
            if (listReminders.Items.Count == 0)
            {
                Close();
            }
        }


        /// <summary>
        /// Applies keep-on-top to the window and sets keepOnTop on a Settings instance, the
        /// property getSettings reads at load.
        /// </summary>
        private void contextKeepOnTop_CheckStateChanged(object sender, EventArgs e)
        {
            TopMost = contextKeepOnTop.Checked;
            Settings setting = new Settings();
            setting.keepOnTop = contextKeepOnTop.Checked;
        }
        #endregion

        #region Opacity Settings

        /// <summary>
        /// Makes the opacity items act as one choice: all are unchecked, then only the clicked one
        /// is checked. The percentage becomes a fraction through text: "%10" gives "10", two
        /// characters, reordered to "0.1"; "%100" gives "100", three characters, read as "1.0".
        /// </summary>
        private void contextOpacity_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

            Settings setting = new Settings();
            foreach (ToolStripMenuItem item in contextOpacity.DropDownItems)
            {

                item.Checked = false;

            }

            (e.ClickedItem as ToolStripMenuItem).Checked = true;

            string percent = e.ClickedItem.Text.Replace("%", "");

            if (percent.Length == 2)
            {
                // Swapping the digits works because every two-digit item ends in 0: "70" becomes
                // "0.7".
                string opacityText = percent[1].ToString() + "." + percent[0].ToString();




                Opacity = double.Parse(opacityText, CultureInfo.InvariantCulture);
                setting.opacity = double.Parse(opacityText, CultureInfo.InvariantCulture);
            }


            if (percent.Length == 3)
            {

                string opacityText = percent[0].ToString() + "." + percent[1].ToString();

                Opacity = double.Parse(opacityText, CultureInfo.InvariantCulture);
                setting.opacity = double.Parse(opacityText, CultureInfo.InvariantCulture);
            }



        }

        #endregion

        #region ContextMenuListners

        /// <summary>
        /// Done and Delete both read SelectedItems[0], so they are enabled only while a row is
        /// selected.
        /// </summary>
        private void contextReminders_Opening(object sender, CancelEventArgs e)
        {
            if (listReminders.SelectedItems.Count == 0)
            {
                contextDelete.Enabled = false;
                contextDone.Enabled = false;

            }
            else if (listReminders.SelectedItems.Count != 0)
            {
                contextDelete.Enabled = true;
                contextDone.Enabled = true;
            }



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
        /// Builds the context menu and the two-column list; the menu is assigned to the list, so it
        /// opens on right-click over it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.contextReminders = new ContextMenuStrip(this.components);
            this.contextDone = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.contextDelete = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.contextOpacity = new ToolStripMenuItem();
            this.opacity10 = new ToolStripMenuItem();
            this.opacity20 = new ToolStripMenuItem();
            this.opacity30 = new ToolStripMenuItem();
            this.opacity40 = new ToolStripMenuItem();
            this.opacity50 = new ToolStripMenuItem();
            this.opacity60 = new ToolStripMenuItem();
            this.opacity70 = new ToolStripMenuItem();
            this.opacity80 = new ToolStripMenuItem();
            this.opacity90 = new ToolStripMenuItem();
            this.opacity100 = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.contextKeepOnTop = new ToolStripMenuItem();
            this.listReminders = new MyLib.EnhancedListView();
            this.colName = new ColumnHeader();
            this.colDate = new ColumnHeader();
            this.contextReminders.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextReminders
            // 
            this.contextReminders.Items.AddRange(new ToolStripItem[] {
            this.contextDone,
            this.toolStripSeparator3,
            this.contextDelete,
            this.toolStripSeparator1,
            this.contextOpacity,
            this.toolStripSeparator2,
            this.contextKeepOnTop});
            this.contextReminders.Name = "contextMenuStrip1";
            this.contextReminders.Size = new Size(144, 110);
            this.contextReminders.Opening += new CancelEventHandler(this.contextReminders_Opening);
            // 
            // contextDone
            // 
            this.contextDone.Name = "contextDone";
            this.contextDone.Size = new Size(143, 22);
            this.contextDone.Text = "Done";
            this.contextDone.Click += new EventHandler(this.contextDone_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(140, 6);
            // 
            // contextDelete
            // 
            this.contextDelete.Name = "contextDelete";
            this.contextDelete.Size = new Size(143, 22);
            this.contextDelete.Text = "Delete";
            this.contextDelete.Click += new EventHandler(this.contextDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(140, 6);
            // 
            // contextOpacity
            // 
            this.contextOpacity.DropDownItems.AddRange(new ToolStripItem[] {
            this.opacity10,
            this.opacity20,
            this.opacity30,
            this.opacity40,
            this.opacity50,
            this.opacity60,
            this.opacity70,
            this.opacity80,
            this.opacity90,
            this.opacity100});
            this.contextOpacity.Name = "contextOpacity";
            this.contextOpacity.Size = new Size(143, 22);
            this.contextOpacity.Text = "Opacity";
            this.contextOpacity.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.contextOpacity_DropDownItemClicked);
            // 
            // opacity10
            // 
            this.opacity10.CheckOnClick = true;
            this.opacity10.Name = "opacity10";
            this.opacity10.Size = new Size(102, 22);
            this.opacity10.Text = "%10";
            // 
            // opacity20
            // 
            this.opacity20.CheckOnClick = true;
            this.opacity20.Name = "opacity20";
            this.opacity20.Size = new Size(102, 22);
            this.opacity20.Text = "%20";
            // 
            // opacity30
            // 
            this.opacity30.Name = "opacity30";
            this.opacity30.Size = new Size(102, 22);
            this.opacity30.Text = "%30";
            // 
            // opacity40
            // 
            this.opacity40.Name = "opacity40";
            this.opacity40.Size = new Size(102, 22);
            this.opacity40.Text = "%40";
            // 
            // opacity50
            // 
            this.opacity50.Name = "opacity50";
            this.opacity50.Size = new Size(102, 22);
            this.opacity50.Text = "%50";
            // 
            // opacity60
            // 
            this.opacity60.Name = "opacity60";
            this.opacity60.Size = new Size(102, 22);
            this.opacity60.Text = "%60";
            // 
            // opacity70
            // 
            this.opacity70.Name = "opacity70";
            this.opacity70.Size = new Size(102, 22);
            this.opacity70.Text = "%70";
            // 
            // opacity80
            // 
            this.opacity80.Name = "opacity80";
            this.opacity80.Size = new Size(102, 22);
            this.opacity80.Text = "%80";
            // 
            // opacity90
            // 
            this.opacity90.Name = "opacity90";
            this.opacity90.Size = new Size(102, 22);
            this.opacity90.Text = "%90";
            // 
            // opacity100
            // 
            this.opacity100.Name = "opacity100";
            this.opacity100.Size = new Size(102, 22);
            this.opacity100.Text = "%100";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(140, 6);
            // 
            // contextKeepOnTop
            // 
            this.contextKeepOnTop.CheckOnClick = true;
            this.contextKeepOnTop.Name = "contextKeepOnTop";
            this.contextKeepOnTop.Size = new Size(143, 22);
            this.contextKeepOnTop.Text = "Keep On Top";
            this.contextKeepOnTop.CheckStateChanged += new EventHandler(this.contextKeepOnTop_CheckStateChanged);
            // 
            // listReminders
            // 
            this.listReminders.AlternateColor = Color.Empty;
            this.listReminders.Columns.AddRange(new ColumnHeader[] {
            this.colName,
            this.colDate});
            this.listReminders.ContextMenuStrip = this.contextReminders;
            this.listReminders.Dock = DockStyle.Fill;
            this.listReminders.FullRowSelect = true;
            this.listReminders.Location = new Point(0, 0);
            this.listReminders.Name = "listReminders";
            this.listReminders.Size = new Size(200, 211);
            this.listReminders.TabIndex = 0;
            this.listReminders.UseCompatibleStateImageBehavior = false;
            this.listReminders.View = View.Details;
            this.listReminders.MouseDoubleClick += new MouseEventHandler(this.listReminders_MouseDoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 124;
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 71;
            // 
            // frmReminders
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(200, 211);
            this.Controls.Add(this.listReminders);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReminders";
            this.ShowInTaskbar = false;
            this.Text = "Pending Reminders";
            this.Load += new EventHandler(this.frmReminders_Load);
            this.contextReminders.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion



    }
}
