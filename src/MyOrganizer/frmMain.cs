/*
 * Runs the main notes window, where each category is a SQLite table listed in a combo box and each
 * note is a row shown in a list, with its rich text previewed below. Choosing a category raises
 * SelectedIndexChanged, which calls loadItems to refill the list from that table. The create,
 * edit, move and category dialogs all receive the same helper and the three schema arrays, and
 * hand control back through events or dialog results that reload or trim the list. The reminders
 * window is held in a field, shares the helper, and its change event reloads the list too. Startup
 * runs the constructor, then Load once, then OnShown, which restores the saved category.
 * Minimizing hides the window to the tray, and restoring it reloads the notes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MyLib;
using SQLiteHelper;
using MyLib.Forms;

namespace MyOrganizer
{
    public class frmMain : Form
    {
        /// <summary>
        /// The update-info XML address is built from the product name, so it changes when the
        /// product name does. Both the About dialog and the update check use it.
        /// </summary>
        private static string xmlFileUrl = "http://organizer-dev.example/" + Application.ProductName + "Info.xml";

        /// <summary>
        /// These three arrays run in parallel: entry i of each describes table column i. Only
        /// Reminder and Content allow nulls. Every dialog that creates a table or writes a row is
        /// handed these same arrays, so changing one array means changing all three in step.
        /// </summary>
        static string[] dbColNames = { "Name", "DateCreated", "DateModified", "Reminder", "Content" };
        static Boolean[] allowNulls = { false, false, false, true, true };
        static DbType[] dbTypes = { DbType.String, DbType.String, DbType.String,
                      DbType.String, DbType.String};

        string dbfile;
        /// <summary>
        /// This initializer runs before the constructor body, so the window exists with its
        /// database path (the settings folder plus the database file name) before the constructor
        /// wires it up.
        /// </summary>
        private Dialogs.frmReminders reminders = new MyOrganizer.Dialogs.frmReminders(System.IO.Path.Combine(new Settings().databaseFolder, "NotesDB.sqdb"));
        /// <summary>
        /// This one helper instance is passed to the reminders window and to every dialog, so they
        /// all work through the same helper.
        /// </summary>
        public SQLiteHelper.SQLiteHelper sqliteHelper = new SQLiteHelper.SQLiteHelper();
        /// <summary>
        /// This format is passed to the list in Load and used nowhere else in this class except the
        /// edit dialog's placeholder name.
        /// </summary>
        private string timeFormat = "HH:mm:ss - dd-MM-yyyy";

        private IContainer components;
        private ToolStrip mainToolStrip;
        private MenuStrip mainMenu;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox cbCategories;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnCreateNewCat;
        private ToolStripButton btnDeleteCat;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnCreateNewNote;
        private ToolStripButton btnDeleteNote;
        private ToolStripButton btnEditNote;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnDBViewer;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton btnSettings;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripPromptTextBox txtSearch;
        private ToolStripButton btnSearch;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton btnReminders;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem showRemindersWindpwToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem createANewNoteToolStripMenuItem;
        private ToolStripMenuItem createANewCategoryToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem editNoteToolStripMenuItem;
        private ToolStripMenuItem deleteNoteToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem databaseViewerToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ToolStripMenuItem goToDeveloperWebsiteToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton btnFeedback;
        private ToolStripMenuItem feedbackToolStripMenuItem;
        private SplitContainer splitContainer;
        private EnhancedListView listNotes;
        private RichTextBox rtbNote;
        private ColumnHeader colName;
        private ColumnHeader colDateCreated;
        private ColumnHeader colDateModified;
        private ColumnHeader colReminder;
        private ContextMenuStrip contextLV;
        private ToolStripMenuItem contextView;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem contextEdit;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem contextMove;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem contextDelete;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private NotifyIcon notifyIcon;
        private ContextMenuStrip contextTray;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem showMainWindowToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem showRemindersToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem exitToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator16;

        /// <summary>
        /// The constructor gives the startup reminders window the shared helper and schema. It also
        /// subscribes to the window's change event, so a change made there reloads the note list.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
            this.Icon = Properties.Resources.MyOrganizerIcon;
            reminders.sqliteHelper = sqliteHelper;
            reminders.dbColNames = dbColNames;
            reminders.allowNulls = allowNulls;
            reminders.dbTypes = dbTypes;
            reminders.changeOccuredEvent += reminders_changeOccuredEvent;
        }

        void reminders_changeOccuredEvent(object sender, EventArgs e)
        {
            this.loadItems();
        }

        /// <summary>
        /// OnShown runs after Load, so the categories are loaded a second time here before the
        /// saved index is reapplied. Setting SelectedIndex raises SelectedIndexChanged, which loads
        /// that category's notes.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            this.loadCats();
            if (new Settings().LoadLastCategory)
                cbCategories.SelectedIndex = new Settings().Category;
            base.OnShown(e);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Mono raises Load again each time the window is recreated, as restoring it from the
            // tray does; what follows is for the first show only.
            Load -= frmMain_Load;
            txtSearch.SetPromtText();
            Settings s = new Settings();
            if (s.backupOnStartup)
                BackupManager.backup();
            if (s.minimizeOnStartup)
            {
                // Minimizing takes the window off the taskbar, which recreates it; Mono hangs when
                // that happens while the window is first shown, so it waits until then.
                BeginInvoke(new Action(() => this.WindowState = FormWindowState.Minimized));
            }

            // Selecting index 0 inside loadCats already loads the first category's notes through
            // SelectedIndexChanged.
            loadCats();
            if (s.showReminders)
            {
                // The startup flag marks the reminders window as opened automatically. The toolbar
                // and menu path sets it to false instead.
                reminders.startup = true;
                reminders.Show();
            }
            listNotes.SetDateTimeFormat(timeFormat);
        }

        // Cats and Items
        private void loadCats()
        {
            cbCategories.Items.Clear();
            foreach (var cat in sqliteHelper.GetTableNames())
            {
                if (cat != "sqlite_sequence")
                    cbCategories.Items.Add(cat);

            }
            if (cbCategories.Items.Count != 0)
                cbCategories.SelectedIndex = 0;
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Settings s = new Settings();
            // Hidden while the message loop still runs: under Mono a tray icon still showing at
            // exit is hidden again by its finalizer, which then waits forever for the X server.
            notifyIcon.Visible = false;
            if (reminders.Visible)
                reminders.Close();
            // The saved value is the combo position, not the name. OnShown later restores it by
            // position.
            if (s.LoadLastCategory)
                s.Category = cbCategories.SelectedIndex;
            // The application exits from here only when at most one form is still listed as open.
            if (Application.OpenForms.Count <= 1)
                Application.Exit();
        }

        private void btnCreateNewCat_Click(object sender, EventArgs e)
        {
            Dialogs.frmCreateCat cat = new Dialogs.frmCreateCat();
            cat.sqliteHelper = sqliteHelper;
            cat.dbTypes = dbTypes;
            cat.dbColNames = dbColNames;
            cat.allowNulls = allowNulls;
            // The new table is added to the combo directly rather than by calling loadCats again.
            // Selecting it loads its (empty) note list.
            if (cat.ShowDialog() == DialogResult.OK)
            {
                cbCategories.Items.Add(cat.createdCategory);
                cbCategories.SelectedItem = cat.createdCategory;
            }
        }

        // Items and Categories

        private void btnCreateNewNote_Click(object sender, EventArgs e)
        {
            if (cbCategories.Items.Count == 0)
            {
                MessageBox.Show("Please select or create a new category first.",
                           "No Categories",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The check on the next line repeats the one above, so it always holds here. The
                // dialog's category list is copied from the main combo in the same order, which is
                // why passing SelectedIndex across selects the same category.
                Dialogs.frmNoteView view = new Dialogs.frmNoteView();
                if (cbCategories.Items.Count != 0)
                {
                    foreach (var name in cbCategories.Items)
                    {
                        view.cbCategory.Items.Add(name);
                    }
                    view.cbCategory.SelectedIndex = cbCategories.SelectedIndex;
                    // The default name is "NewNote(" plus ten digits (day, month, two-digit year,
                    // hour and minute) plus ")".
                    view.txtName.Text = "NewNote(" + DateTime.Now.ToString("ddMMyyHHmm") + ")";
                }
                view.btnSave.Text = "Create";
                view.allowNulls = allowNulls;
                view.dbTypes = dbTypes;
                view.dbColNames = dbColNames;
                view.sqliteHelper = sqliteHelper;
                // After the dialog saves, the reminders window is told of the change first and
                // then the list is reloaded.
                view.createdEditedEvent += (o, ev) => { reminders.changeOccured(this, null); loadItems(); };
                view.Show();
            }
        }

        private void cbCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadItems();
        }

        public void loadItems()
        {
            try
            {
                // The category name is also the table name. Every helper call below takes it as
                // the table to read or change. With no category selected it is "" and nothing loads.
                string tbl = Convert.ToString(cbCategories.SelectedItem);
                if (tbl != "")
                {
                    listNotes.Items.Clear();
                    foreach (ListWithName item in sqliteHelper.GetEntries(cbCategories.SelectedItem.ToString()))
                    {
                        ListViewItem lv = new ListViewItem();
                        // The Tag holds the row ID that delete and move use. SubItems 0 to 4
                        // follow dbColNames, so index 4 is the RTF content, which sits past the
                        // four visible columns and has no header.
                        lv.Tag = item.Text;
                        lv.Text = item.SubItems[0];
                        for (int i = 1; i < item.SubItems.Count; i++)
                        {
                            lv.SubItems.Add(item.SubItems[i]);
                        }

                        listNotes.Items.Add(lv);
                    }
                    Settings s = new Settings();
                    listNotes.GridLines = s.showGridLines;
                    if (s.AlternateColor)
                    {
                        listNotes.AlternateColor = s.theColor;
                        listNotes.SetAlternateColor();
                    }
                }
            }
            catch (Exception x)
            {
                MessageBox.Show("Error: " + x.Message,
                            "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Edit fills the dialog from the selected row: Name from Text, Content from SubItems[4],
        /// and the reminder from SubItems[3]. The reminder is parsed and enabled only when that
        /// text is not empty. The category is locked, so an edit stays in its own table.
        /// </summary>
        private void btnEditNote_Click(object sender, EventArgs e)
        {
            if (listNotes.SelectedItems.Count != 0)
            {
                Dialogs.frmNoteView view = new Dialogs.frmNoteView();
                foreach (var name in cbCategories.Items)
                {
                    view.cbCategory.Items.Add(name);
                }
                view.cbCategory.SelectedIndex = cbCategories.SelectedIndex;
                view.txtName.Text = "NewNote (" + DateTime.Now.ToString(timeFormat) + ")";
                // The tag tells the dialog which row ID to update instead of inserting a new row.
                view.tag = listNotes.SelectedItems[0].Tag.ToString();
                view.Text = "Edit Note";
                view.txtName.Text = listNotes.SelectedItems[0].Text;
                view.cbCategory.SelectedIndex = cbCategories.SelectedIndex;
                view.rtbView.Rtf = listNotes.SelectedItems[0].SubItems[4].Text;
                if (listNotes.SelectedItems[0].SubItems[3].Text != "")
                {
                    view.dtpReminder.Value = DateTime.Parse(listNotes.SelectedItems[0].SubItems[3].Text);
                    view.cbxEnableReminder.Checked = true;
                }
                view.cbCategory.Enabled = false;
                view.dbTypes = dbTypes;
                view.allowNulls = allowNulls;
                view.dbColNames = dbColNames;
                view.sqliteHelper = sqliteHelper;
                view.createdEditedEvent += (o, ev) => { loadItems(); reminders.changeOccured(this, null); };
                view.Show();
            }
        }
        private void btnDeleteNote_Click(object sender, EventArgs e)
        {
            if (listNotes.SelectedItems.Count != 0)
            {
                if (MessageBox.Show("Are you sure you want delete the selected item?" + Environment.NewLine + "This operation cannot be undone.",
           "Delete Item",
           MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // The row is deleted from the current category's table where the ID column
                    // equals the Tag. The list row and preview are then cleared locally, with no
                    // reload.
                    sqliteHelper.DeleteEntry(cbCategories.SelectedItem.ToString(), "ID", listNotes.SelectedItems[0].Tag.ToString());
                    listNotes.Items.Remove(listNotes.SelectedItems[0]);
                    rtbNote.Clear();
                }
            }
        }
        private void listNotes_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The viewer shows the preview pane's RTF, which listNotes_SelectedIndexChanged has
            // already filled with the selected note's content.
            new Dialogs.frmViewer() { Text = listNotes.SelectedItems[0].Text, rtbView = { Rtf = rtbNote.Rtf } }.Show();
        }
        private void listNotes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection becomes empty, SelectedItems[0] throws and the empty catch
            // swallows it. The preview is then left cleared by the first line.
            try
            {
                rtbNote.Clear();
                rtbNote.Rtf = listNotes.SelectedItems[0].SubItems[4].Text;
            }
            catch (Exception)
            {

            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            Dialogs.frmSettings settings = new Dialogs.frmSettings();
            settings.sqliteHelper = sqliteHelper;
            if (settings.ShowDialog() == DialogResult.OK)
            {
                // After an OK, the grid lines are re-read from Settings. When alternate colouring
                // is turned off, the alternate colour is set to the normal window colour, so the
                // alternating rows no longer stand out.
                listNotes.GridLines = new Settings().showGridLines;
                if (settings.cbxAlternateColor.Checked)
                {
                    listNotes.AlternateColor = new Settings().theColor;
                    listNotes.SetAlternateColor();
                }
                else
                {
                    listNotes.AlternateColor = System.Drawing.SystemColors.Window;
                    listNotes.SetAlternateColor();
                }
            }
        }

        public void searchDB()
        {
            // A search is refused when the box is empty, still shows the prompt text, or holds one
            // character. For example, "a" is rejected and "ab" searches.
            if (txtSearch.Text == "" || txtSearch.Text == txtSearch.PromptText || txtSearch.Text.Count() == 1)
            {
                MessageBox.Show("Please enter something to search. Search text must be more than one character.",
                            "No Search Keyword",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Dialogs.frmSearch frm = new Dialogs.frmSearch();
                // Search rows use a different column order from the main list: name, created date,
                // reminder, the table the hit came from, and content last. frmSearch reads them in
                // that order.
                foreach (ListWithName item in sqliteHelper.SearchDatabase(txtSearch.Text))
                {
                    var lv = new ListViewItem();
                    lv.Tag = item.Text;
                    lv.Text = item.SubItems[0];
                    lv.SubItems.Add(item.SubItems[1]);
                    lv.SubItems.Add(item.SubItems[3]);
                    lv.SubItems.Add(item.TableName);
                    lv.SubItems.Add(item.SubItems[4]);
                    frm.listVnotes.Items.Add(lv);
                }
                if (frm.listVnotes.Items.Count == 0)
                {
                    MessageBox.Show("No Resaults found.",
                               "No Resaults",
                               MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                    frm.Show();
            }
        }

        // Toolstrip

        private void btnSearch_Click(object sender, EventArgs e)
        {
            searchDB();
        }
        
        // KeyDown

        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                exitToolStripMenuItem_Click(sender, e);
            }
            if (e.KeyCode == Keys.Delete)
            {
                btnSearch_Click(sender, e);
            }

            // KeyPreview lets the form see Enter before the search box does. Marking the key
            // handled and suppressed keeps it from reaching the text box.
            if (e.KeyCode == Keys.Return && txtSearch.Focused)
            {
                searchDB();
                e.Handled = e.SuppressKeyPress = true;
            }

            if (e.Control && e.KeyCode == Keys.F)
            {
                txtSearch.Focus();
            }
            if (e.KeyCode == Keys.F5)
            {
                loadItems();
            }
        }

        private void contextView_Click(object sender, EventArgs e)
        {
            listNotes_MouseDoubleClick(this, null);
        }

        private void contextMove_Click(object sender, EventArgs e)
        {
            Dialogs.frmMove move = new Dialogs.frmMove();
            // The move dialog lists every category except the current one. With a single category
            // there is nowhere to move the note, so only the message box appears.
            foreach (string name in cbCategories.Items)
            {
                if (cbCategories.SelectedItem.ToString() != name)
                    move.cbCategories.Items.Add(name);
            }
            if (move.cbCategories.Items.Count == 0)
            {
                MessageBox.Show("There aren't any other categories to move the note to, please make another category to move the note to.",
                           "No Categores",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                move.cbCategories.SelectedIndex = 0;
                // The dialog receives every column of the note, taken straight from the list row,
                // plus the source category name.
                move.ID = listNotes.SelectedItems[0].Tag.ToString();
                move.category = cbCategories.SelectedItem.ToString();
                move.name = listNotes.SelectedItems[0].Text;
                move.datecreated = listNotes.SelectedItems[0].SubItems[1].Text;
                move.datemodified = listNotes.SelectedItems[0].SubItems[2].Text;
                move.reminder = listNotes.SelectedItems[0].SubItems[3].Text;
                move.content = listNotes.SelectedItems[0].SubItems[4].Text;
                move.dbColNames = dbColNames;
                move.dbTypes = dbTypes;
                move.allowNulls = allowNulls;
                move.dbFile = dbfile;
                move.sqliteHelper = sqliteHelper;
                if (move.ShowDialog() == DialogResult.OK)
                {
                    // On OK only the row is dropped from this list. Changes to the database are
                    // left to the dialog.
                    listNotes.Items.Remove(listNotes.SelectedItems[0]);
                }
            }
        }

        private void btnDeleteCat_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbCategories.SelectedItem != null)
                {
                    if (MessageBox.Show("Are you sure you want delete the selected category with all it's items?" + Environment.NewLine + "This operation cannot be undone.",
                                                       "Delete Category",
                                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {

                        // The table is dropped first and the combo entry removed after. Selecting
                        // index 0 then reloads the list, and when no category remains both views
                        // simply stay cleared.
                        sqliteHelper.DeleteTable(cbCategories.SelectedItem.ToString());
                        cbCategories.Items.Remove(cbCategories.SelectedItem.ToString());
                        rtbNote.Clear();
                        listNotes.Items.Clear();
                        if (cbCategories.Items.Count != 0)
                            cbCategories.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception x)
            {
                MessageBox.Show("Error: " + x.Message,
                            "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnDBViewer_Click(object sender, EventArgs e)
        {
            new Dialogs.frmDBViewer().Show();
        }



        private void btnReminders_Click(object sender, EventArgs e)
        {
            // A closed reminders window is disposed, so a new one is built and wired exactly as in
            // the constructor. A window that is only hidden is reshown, and a visible one is
            // brought to the front.
            if (reminders.IsDisposed)
            {
                reminders = new MyOrganizer.Dialogs.frmReminders(dbfile);
                reminders.sqliteHelper = sqliteHelper;
                reminders.dbColNames = dbColNames;
                reminders.allowNulls = allowNulls;
                reminders.dbTypes = dbTypes;
                reminders.changeOccuredEvent += reminders_changeOccuredEvent;
                reminders.startup = false;
                reminders.Show();
            }
            else
            {
                if (!reminders.Visible)
                {
                    reminders.startup = false;
                    reminders.sqliteHelper = sqliteHelper;
                    reminders.Show();
                }
                else
                    reminders.BringToFront();
            }
        }
        private void btnFeedback_Click(object sender, EventArgs e)
        {
            frmFeedback frm = new frmFeedback();
            frm.ShowDialog();
        }

        #region Main menu
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing this window first runs frmMain_FormClosed, which Mono's Application.Exit
            // skips; Application.Exit then closes the other windows.
            Close();
            Application.Exit();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout f = new frmAbout(xmlFileUrl);
            f.ShowDialog();
        }

        private void feedbackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new frmFeedback().ShowDialog();
        }

        private void goToDeveloperWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://organizer-dev.example/");
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MyLib.UpdateCreator.CreateUpdater(xmlFileUrl, true, false);
        }
        #endregion

        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing hides the window and shows the tray icon, using the form's own icon. Any
            // other size change hides the tray icon and reloads the notes, so changes made while
            // the window was hidden appear on restore.
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
                ShowInTaskbar = false;
                notifyIcon.Icon = Icon;
                notifyIcon.Visible = true;
            }
            else
            {
                notifyIcon.Visible = false;
                this.loadItems();
            }
        }

        private void showMainWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show is called before the state goes back to Normal because the minimized window was
            // hidden in frmMain_SizeChanged.
            this.Show();
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmHelp frmHelp = new frmHelp();
            frmHelp.Show();
        }

        private void contextLV_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When no note is selected, the whole context menu is disabled, so the move, edit and
            // delete items cannot act on an empty selection.
            if (listNotes.SelectedItems.Count == 0)
                contextLV.Enabled = false;
            else
                contextLV.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. Several menu, tray and context items share handlers with the
        /// toolbar buttons, so each action has one implementation. The list has four headers, while
        /// notes carry a fifth hidden content subitem. KeyPreview makes frmMain_KeyDown see keys
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.mainToolStrip = new ToolStrip();
            this.toolStripSeparator16 = new ToolStripSeparator();
            this.cbCategories = new ToolStripComboBox();
            this.btnCreateNewCat = new ToolStripButton();
            this.btnDeleteCat = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnCreateNewNote = new ToolStripButton();
            this.btnEditNote = new ToolStripButton();
            this.btnDeleteNote = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btnDBViewer = new ToolStripButton();
            this.btnSettings = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.txtSearch = new ToolStripPromptTextBox();
            this.btnSearch = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.btnReminders = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.btnFeedback = new ToolStripButton();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.mainMenu = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.showRemindersWindpwToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.createANewNoteToolStripMenuItem = new ToolStripMenuItem();
            this.createANewCategoryToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.editNoteToolStripMenuItem = new ToolStripMenuItem();
            this.deleteNoteToolStripMenuItem = new ToolStripMenuItem();
            this.toolsToolStripMenuItem = new ToolStripMenuItem();
            this.databaseViewerToolStripMenuItem = new ToolStripMenuItem();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new ToolStripMenuItem();
            this.goToDeveloperWebsiteToolStripMenuItem = new ToolStripMenuItem();
            this.feedbackToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.helpToolStripMenuItem1 = new ToolStripMenuItem();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.splitContainer = new SplitContainer();
            this.listNotes = new EnhancedListView();
            this.colName = new ColumnHeader();
            this.colDateCreated = new ColumnHeader();
            this.colDateModified = new ColumnHeader();
            this.colReminder = new ColumnHeader();
            this.contextLV = new ContextMenuStrip(this.components);
            this.contextView = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.contextEdit = new ToolStripMenuItem();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.contextMove = new ToolStripMenuItem();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.contextDelete = new ToolStripMenuItem();
            this.rtbNote = new RichTextBox();
            this.notifyIcon = new NotifyIcon(this.components);
            this.contextTray = new ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSeparator15 = new ToolStripSeparator();
            this.showMainWindowToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.showRemindersToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.exitToolStripMenuItem1 = new ToolStripMenuItem();
            this.mainToolStrip.SuspendLayout();
            this.mainMenu.SuspendLayout();
            ((ISupportInitialize)this.splitContainer).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.contextLV.SuspendLayout();
            this.contextTray.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.mainToolStrip.ImageScalingSize = new Size(24, 24);
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] {
                this.toolStripSeparator16,
                this.cbCategories,
                this.btnCreateNewCat,
                this.btnDeleteCat,
                this.toolStripSeparator1,
                this.btnCreateNewNote,
                this.btnEditNote,
                this.btnDeleteNote,
                this.toolStripSeparator2,
                this.btnDBViewer,
                this.btnSettings,
                this.toolStripSeparator3,
                this.txtSearch,
                this.btnSearch,
                this.toolStripSeparator4,
                this.btnReminders,
                this.toolStripSeparator5,
                this.btnFeedback});
            this.mainToolStrip.Location = new Point(0, 24);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new Size(652, 31);
            this.mainToolStrip.TabIndex = 0;
            this.mainToolStrip.Text = "mainToolStrip";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new Size(6, 31);
            // 
            // cbCategories
            // 
            this.cbCategories.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCategories.DropDownWidth = 150;
            this.cbCategories.Name = "cbCategories";
            this.cbCategories.Size = new Size(150, 31);
            this.cbCategories.SelectedIndexChanged += new EventHandler(this.cbCategories_SelectedIndexChanged);
            // 
            // btnCreateNewCat
            // 
            this.btnCreateNewCat.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnCreateNewCat.Image = Properties.Resources.plus_26;
            this.btnCreateNewCat.ImageTransparentColor = Color.Magenta;
            this.btnCreateNewCat.Name = "btnCreateNewCat";
            this.btnCreateNewCat.Size = new Size(28, 28);
            this.btnCreateNewCat.Text = "Create A New Category";
            this.btnCreateNewCat.Click += new EventHandler(this.btnCreateNewCat_Click);
            // 
            // btnDeleteCat
            // 
            this.btnDeleteCat.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnDeleteCat.Image = Properties.Resources.delete_26;
            this.btnDeleteCat.ImageTransparentColor = Color.Magenta;
            this.btnDeleteCat.Name = "btnDeleteCat";
            this.btnDeleteCat.Size = new Size(28, 28);
            this.btnDeleteCat.Text = "Delete Category";
            this.btnDeleteCat.Click += new EventHandler(this.btnDeleteCat_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 31);
            // 
            // btnCreateNewNote
            // 
            this.btnCreateNewNote.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnCreateNewNote.Image = Properties.Resources.add_property_26;
            this.btnCreateNewNote.ImageTransparentColor = Color.Magenta;
            this.btnCreateNewNote.Name = "btnCreateNewNote";
            this.btnCreateNewNote.Size = new Size(28, 28);
            this.btnCreateNewNote.Text = "Create A New Note";
            this.btnCreateNewNote.Click += new EventHandler(this.btnCreateNewNote_Click);
            // 
            // btnEditNote
            // 
            this.btnEditNote.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnEditNote.Image = Properties.Resources.edit_property_26;
            this.btnEditNote.ImageTransparentColor = Color.Magenta;
            this.btnEditNote.Name = "btnEditNote";
            this.btnEditNote.Size = new Size(28, 28);
            this.btnEditNote.Text = "Edit Note";
            this.btnEditNote.Click += new EventHandler(this.btnEditNote_Click);
            // 
            // btnDeleteNote
            // 
            this.btnDeleteNote.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnDeleteNote.Image = Properties.Resources.delete_property_26;
            this.btnDeleteNote.ImageTransparentColor = Color.Magenta;
            this.btnDeleteNote.Name = "btnDeleteNote";
            this.btnDeleteNote.Size = new Size(28, 28);
            this.btnDeleteNote.Text = "Delete Note";
            this.btnDeleteNote.Click += new EventHandler(this.btnDeleteNote_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 31);
            // 
            // btnDBViewer
            // 
            this.btnDBViewer.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnDBViewer.Image = Properties.Resources.template_26;
            this.btnDBViewer.ImageTransparentColor = Color.Magenta;
            this.btnDBViewer.Name = "btnDBViewer";
            this.btnDBViewer.Size = new Size(28, 28);
            this.btnDBViewer.Text = "Database Viewer";
            this.btnDBViewer.Click += new EventHandler(this.btnDBViewer_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSettings.Image = Properties.Resources.settings_26;
            this.btnSettings.ImageTransparentColor = Color.Magenta;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new Size(28, 28);
            this.btnSettings.Text = "Settings";
            this.btnSettings.Click += new EventHandler(this.btnSettings_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 31);
            // 
            // txtSearch
            // 
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.PromptText = "Search here... [Ctrl+F]";
            this.txtSearch.Size = new Size(150, 31);
            // 
            // btnSearch
            // 
            this.btnSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSearch.Image = Properties.Resources.search_26;
            this.btnSearch.ImageTransparentColor = Color.Magenta;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(28, 28);
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 31);
            // 
            // btnReminders
            // 
            this.btnReminders.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnReminders.Image = Properties.Resources.appointment_reminders_26;
            this.btnReminders.ImageTransparentColor = Color.Magenta;
            this.btnReminders.Name = "btnReminders";
            this.btnReminders.Size = new Size(28, 28);
            this.btnReminders.Text = "Reminders";
            this.btnReminders.Click += new EventHandler(this.btnReminders_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 31);
            // 
            // btnFeedback
            // 
            this.btnFeedback.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnFeedback.Image = Properties.Resources.message_26;
            this.btnFeedback.ImageTransparentColor = Color.Magenta;
            this.btnFeedback.Name = "btnFeedback";
            this.btnFeedback.Size = new Size(28, 28);
            this.btnFeedback.Text = "Feedback";
            this.btnFeedback.Click += new EventHandler(this.btnFeedback_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(55, 28);
            this.toolStripLabel1.Text = "Category";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 31);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(6, 31);
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.editToolStripMenuItem,
                this.toolsToolStripMenuItem,
                this.helpToolStripMenuItem});
            this.mainMenu.Location = new Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new Size(652, 24);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.showRemindersWindpwToolStripMenuItem,
                this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // showRemindersWindpwToolStripMenuItem
            // 
            this.showRemindersWindpwToolStripMenuItem.Name = "showRemindersWindpwToolStripMenuItem";
            this.showRemindersWindpwToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.R;
            this.showRemindersWindpwToolStripMenuItem.Size = new Size(250, 22);
            this.showRemindersWindpwToolStripMenuItem.Text = "&Show Reminders Window";
            this.showRemindersWindpwToolStripMenuItem.Click += new EventHandler(this.btnReminders_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeyDisplayString = "ESC";
            this.exitToolStripMenuItem.Size = new Size(250, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.createANewNoteToolStripMenuItem,
                this.createANewCategoryToolStripMenuItem,
                this.toolStripSeparator7,
                this.editNoteToolStripMenuItem,
                this.deleteNoteToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // createANewNoteToolStripMenuItem
            // 
            this.createANewNoteToolStripMenuItem.Name = "createANewNoteToolStripMenuItem";
            this.createANewNoteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
            this.createANewNoteToolStripMenuItem.Size = new Size(239, 22);
            this.createANewNoteToolStripMenuItem.Text = "Create A &New Note";
            this.createANewNoteToolStripMenuItem.Click += new EventHandler(this.btnCreateNewNote_Click);
            // 
            // createANewCategoryToolStripMenuItem
            // 
            this.createANewCategoryToolStripMenuItem.Name = "createANewCategoryToolStripMenuItem";
            this.createANewCategoryToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D;
            this.createANewCategoryToolStripMenuItem.Size = new Size(239, 22);
            this.createANewCategoryToolStripMenuItem.Text = "&Create A New Category";
            this.createANewCategoryToolStripMenuItem.Click += new EventHandler(this.btnCreateNewCat_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(236, 6);
            // 
            // editNoteToolStripMenuItem
            // 
            this.editNoteToolStripMenuItem.Name = "editNoteToolStripMenuItem";
            this.editNoteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.E;
            this.editNoteToolStripMenuItem.Size = new Size(239, 22);
            this.editNoteToolStripMenuItem.Text = "&Edit Note";
            this.editNoteToolStripMenuItem.Click += new EventHandler(this.btnEditNote_Click);
            // 
            // deleteNoteToolStripMenuItem
            // 
            this.deleteNoteToolStripMenuItem.Name = "deleteNoteToolStripMenuItem";
            this.deleteNoteToolStripMenuItem.ShortcutKeys = Keys.Delete;
            this.deleteNoteToolStripMenuItem.Size = new Size(239, 22);
            this.deleteNoteToolStripMenuItem.Text = "&Delete Note";
            this.deleteNoteToolStripMenuItem.Click += new EventHandler(this.btnDeleteNote_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.databaseViewerToolStripMenuItem,
                this.settingsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new Size(48, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // databaseViewerToolStripMenuItem
            // 
            this.databaseViewerToolStripMenuItem.Name = "databaseViewerToolStripMenuItem";
            this.databaseViewerToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Q;
            this.databaseViewerToolStripMenuItem.Size = new Size(203, 22);
            this.databaseViewerToolStripMenuItem.Text = "&Database Viewer";
            this.databaseViewerToolStripMenuItem.Click += new EventHandler(this.btnDBViewer_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.T;
            this.settingsToolStripMenuItem.Size = new Size(203, 22);
            this.settingsToolStripMenuItem.Text = "&Settings";
            this.settingsToolStripMenuItem.Click += new EventHandler(this.btnSettings_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.checkForUpdatesToolStripMenuItem,
                this.goToDeveloperWebsiteToolStripMenuItem,
                this.feedbackToolStripMenuItem,
                this.toolStripSeparator12,
                this.helpToolStripMenuItem1,
                this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.U;
            this.checkForUpdatesToolStripMenuItem.Size = new Size(252, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "&Check For Updates";
            this.checkForUpdatesToolStripMenuItem.Click += new EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // goToDeveloperWebsiteToolStripMenuItem
            // 
            this.goToDeveloperWebsiteToolStripMenuItem.Name = "goToDeveloperWebsiteToolStripMenuItem";
            this.goToDeveloperWebsiteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.W;
            this.goToDeveloperWebsiteToolStripMenuItem.Size = new Size(252, 22);
            this.goToDeveloperWebsiteToolStripMenuItem.Text = "&Go To Developer Website";
            this.goToDeveloperWebsiteToolStripMenuItem.Click += new EventHandler(this.goToDeveloperWebsiteToolStripMenuItem_Click);
            // 
            // feedbackToolStripMenuItem
            // 
            this.feedbackToolStripMenuItem.Name = "feedbackToolStripMenuItem";
            this.feedbackToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.G;
            this.feedbackToolStripMenuItem.Size = new Size(252, 22);
            this.feedbackToolStripMenuItem.Text = "&Feedback";
            this.feedbackToolStripMenuItem.Click += new EventHandler(this.feedbackToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new Size(249, 6);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.ShortcutKeys = Keys.F1;
            this.helpToolStripMenuItem1.Size = new Size(252, 22);
            this.helpToolStripMenuItem1.Text = "&Help Content";
            this.helpToolStripMenuItem1.Click += new EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.A;
            this.aboutToolStripMenuItem.Size = new Size(252, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Location = new Point(0, 55);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.listNotes);
            this.splitContainer.Panel2.Controls.Add(this.rtbNote);
            this.splitContainer.Size = new Size(652, 260);
            this.splitContainer.SplitterDistance = 111;
            this.splitContainer.TabIndex = 2;
            // 
            // listNotes
            // 
            this.listNotes.AlternateColor = Color.Empty;
            this.listNotes.Columns.AddRange(new ColumnHeader[] {
                this.colName,
                this.colDateCreated,
                this.colDateModified,
                this.colReminder});
            this.listNotes.ContextMenuStrip = this.contextLV;
            this.listNotes.DateTimeFormat = "HH:mm:ss - dd-MM-yyyy";
            this.listNotes.Dock = DockStyle.Fill;
            this.listNotes.FullRowSelect = true;
            this.listNotes.Location = new Point(0, 0);
            this.listNotes.Name = "listNotes";
            this.listNotes.ShowItemToolTips = true;
            this.listNotes.Size = new Size(652, 111);
            this.listNotes.TabIndex = 0;
            this.listNotes.UseCompatibleStateImageBehavior = false;
            this.listNotes.View = View.Details;
            this.listNotes.SelectedIndexChanged += new EventHandler(this.listNotes_SelectedIndexChanged);
            this.listNotes.MouseDoubleClick += new MouseEventHandler(this.listNotes_MouseDoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 192;
            // 
            // colDateCreated
            // 
            this.colDateCreated.Text = "Date Created";
            this.colDateCreated.Width = 123;
            // 
            // colDateModified
            // 
            this.colDateModified.Text = "Date Modified";
            this.colDateModified.Width = 139;
            // 
            // colReminder
            // 
            this.colReminder.Text = "Reminder";
            this.colReminder.Width = 149;
            // 
            // contextLV
            // 
            this.contextLV.Items.AddRange(new ToolStripItem[] {
                this.contextView,
                this.toolStripSeparator9,
                this.contextEdit,
                this.toolStripSeparator11,
                this.contextMove,
                this.toolStripSeparator10,
                this.contextDelete});
            this.contextLV.Name = "contextLV";
            this.contextLV.Size = new Size(153, 132);
            this.contextLV.Opening += new CancelEventHandler(this.contextLV_Opening);
            // 
            // contextView
            // 
            this.contextView.Name = "contextView";
            this.contextView.Size = new Size(152, 22);
            this.contextView.Text = "View Note";
            this.contextView.Click += new EventHandler(this.contextView_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(149, 6);
            // 
            // contextEdit
            // 
            this.contextEdit.Name = "contextEdit";
            this.contextEdit.Size = new Size(152, 22);
            this.contextEdit.Text = "Edit Note";
            this.contextEdit.Click += new EventHandler(this.btnEditNote_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new Size(149, 6);
            // 
            // contextMove
            // 
            this.contextMove.Name = "contextMove";
            this.contextMove.Size = new Size(152, 22);
            this.contextMove.Text = "Move Note";
            this.contextMove.Click += new EventHandler(this.contextMove_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new Size(149, 6);
            // 
            // contextDelete
            // 
            this.contextDelete.Name = "contextDelete";
            this.contextDelete.Size = new Size(152, 22);
            this.contextDelete.Text = "Delete Note";
            this.contextDelete.Click += new EventHandler(this.btnDeleteNote_Click);
            // 
            // rtbNote
            // 
            this.rtbNote.BackColor = SystemColors.Window;
            this.rtbNote.BorderStyle = BorderStyle.None;
            this.rtbNote.Dock = DockStyle.Fill;
            this.rtbNote.Location = new Point(0, 0);
            this.rtbNote.Name = "rtbNote";
            this.rtbNote.ReadOnly = true;
            this.rtbNote.Size = new Size(652, 145);
            this.rtbNote.TabIndex = 0;
            this.rtbNote.Text = "";
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextTray;
            this.notifyIcon.Text = "MyOrganizer";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // contextTray
            // 
            this.contextTray.Items.AddRange(new ToolStripItem[] {
                this.toolStripMenuItem1,
                this.toolStripSeparator15,
                this.showMainWindowToolStripMenuItem,
                this.toolStripSeparator14,
                this.showRemindersToolStripMenuItem,
                this.toolStripSeparator13,
                this.exitToolStripMenuItem1});
            this.contextTray.Name = "contextTray";
            this.contextTray.Size = new Size(181, 110);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(180, 22);
            this.toolStripMenuItem1.Text = "Create A New Note";
            this.toolStripMenuItem1.Click += new EventHandler(this.btnCreateNewNote_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new Size(177, 6);
            // 
            // showMainWindowToolStripMenuItem
            // 
            this.showMainWindowToolStripMenuItem.Name = "showMainWindowToolStripMenuItem";
            this.showMainWindowToolStripMenuItem.Size = new Size(180, 22);
            this.showMainWindowToolStripMenuItem.Text = "Show Main Window";
            this.showMainWindowToolStripMenuItem.Click += new EventHandler(this.showMainWindowToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new Size(177, 6);
            // 
            // showRemindersToolStripMenuItem
            // 
            this.showRemindersToolStripMenuItem.Name = "showRemindersToolStripMenuItem";
            this.showRemindersToolStripMenuItem.Size = new Size(180, 22);
            this.showRemindersToolStripMenuItem.Text = "Show Reminders";
            this.showRemindersToolStripMenuItem.Click += new EventHandler(this.btnReminders_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new Size(177, 6);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new Size(180, 22);
            this.exitToolStripMenuItem1.Text = "Exit";
            this.exitToolStripMenuItem1.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(652, 315);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainMenu);
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenu;
            this.Name = "frmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosed += new FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new EventHandler(this.frmMain_Load);
            this.SizeChanged += new EventHandler(this.frmMain_SizeChanged);
            this.KeyDown += new KeyEventHandler(this.frmMain_KeyDown);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.contextLV.ResumeLayout(false);
            this.contextTray.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
