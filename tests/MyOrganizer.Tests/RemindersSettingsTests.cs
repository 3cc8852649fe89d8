/*
 * Covers the reminders window, window and tray behaviour, the settings dialog and the saved
 * settings file, the database password prompt, the database viewer, the helper's own calls and
 * backups. Most tests seed the database through the base class and run the main window inside
 * RunUi. They then read the outcome back from the UI and through helper or a new Settings object.
 * A new Settings reads what was last saved, so building one after the UI work checks what was
 * persisted.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using MyLib;
using MyOrganizer.Dialogs;
using SQLiteHelper;
using Xunit;

namespace MyOrganizer.Tests
{
    /// <summary>
    /// Reminders, settings, the database password, the database viewer and backups.
    /// </summary>
    public class RemindersSettingsTests : NoteAppTest
    {
        static frmReminders Reminders(frmMain main)
        {
            // The main window keeps its reminders window in a field named reminders, so reading it
            // each time gets whichever instance is current.
            return Get<frmReminders>(main, "reminders");
        }

        [Fact]
        public void RemindersWindowListsRemindersViewsOneAndDoneClearsIt()
        {
            AddCategory("Work");
            AddNote("Work", "Call", "01:02:03 - 04-05-2006", "2030-01-02 03:04", "call the bank");
            AddNote("Work", "Mail", "01:02:03 - 04-05-2006", "", "no reminder");
            RunUi(() =>
            {
                frmMain main = Start();
                Click(main, "btnReminders");
                var list = Get<EnhancedListView>(Reminders(main), "listReminders");
                // Only the note with a reminder is listed; Mail has none.
                Assert.Equal(new[] { "Call" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                Select(list, 0);
                Call(Reminders(main), "listReminders_MouseDoubleClick", null, null);
                Assert.Equal("call the bank", Open<frmViewer>().rtbView.Text.Trim());

                // Done clears the reminder. With no reminder left, the window closes, and the main
                // list's reminder column is emptied.
                Click(Reminders(main), "contextDone");
                Assert.True(Reminders(main).IsDisposed);
                Assert.Equal("", Notes(main).Items[0].SubItems[3].Text);
            });
            ListWithName note = helper.GetEntries("Work").First();
            // The name, creation date and content are kept; only the reminder value is cleared.
            Assert.Equal(new[] { "Call", "01:02:03 - 04-05-2006" }, note.SubItems.Take(2));
            Assert.Equal("", note.SubItems[3]);
            Assert.Equal("call the bank", PlainText(note.SubItems[4]));
        }

        [Fact]
        public void RemindersWindowOpenedAgainAfterClosingStillDeletesNotes()
        {
            AddCategory("Work");
            AddNote("Work", "Call", "01:02:03 - 04-05-2006", "2030-01-02 03:04", "a");
            AddNote("Work", "Mail", "01:02:03 - 04-05-2006", "2030-01-03 03:04", "b");
            RunUi(() =>
            {
                frmMain main = Start();
                Click(main, "btnReminders");
                // Closing the window and opening it again checks that the second window still has
                // a working Delete.
                Reminders(main).Close();
                Click(main, "btnReminders");
                var list = Get<EnhancedListView>(Reminders(main), "listReminders");
                Select(list, 0);
                Click(Reminders(main), "contextDelete");
                Assert.Single(Notes(main).Items);
            });
            Assert.Single(helper.GetEntries("Work"));
        }

        [Fact]
        public void RemindersWindowWithNoRemindersSaysSo()
        {
            AddCategory("Work");
            AddNote("Work", "Mail", "01:02:03 - 04-05-2006", "", "b");
            RunUi(() =>
            {
                frmMain main = Start();
                Click(main, "btnReminders");
                // With nothing to list, the window is disposed right away and a No Reminders
                // message is shown.
                Assert.True(Reminders(main).IsDisposed);
            });
            Assert.Equal(new[] { "No Reminders" }, messages);
        }

        [Fact]
        public void OpacityMenuAppliesAndSavesTheChosenOpacity()
        {
            RunUi(() =>
            {
                // Built with no main window, since only its opacity menu is used.
                var reminders = new frmReminders(null);
                var opacity = Get<ToolStripMenuItem>(reminders, "contextOpacity");
                // Menu item index i sets the opacity to (i + 1) / 10, so item 2 gives 0.3 and item
                // 9 gives 1.0.
                opacity.DropDownItems[2].PerformClick();
                Assert.Equal(0.3, reminders.Opacity, 2);
                Assert.Equal(0.3, new Settings().opacity);
                opacity.DropDownItems[9].PerformClick();
                Assert.Equal(1.0, new Settings().opacity);
                // Exactly one menu item stays checked after the choices.
                Assert.Single(opacity.DropDownItems.Cast<ToolStripMenuItem>(), i => i.Checked);
            });
        }

        [Fact]
        public void ShowMainWindowFromTheTrayPutsTheWindowBackOnTheTaskbarWithItsCategory()
        {
            AddCategory("Home");
            AddCategory("Work");
            RunUi(() =>
            {
                frmMain main = Start();
                var categories = Get<ToolStripComboBox>(main, "cbCategories");
                // Index 1 is Work, since the categories were added as Home and then Work.
                categories.SelectedIndex = 1;
                // What minimizing does (no window manager here to minimize).
                main.Hide();
                main.ShowInTaskbar = false;
                // Showing the window from the tray must bring back the window itself, its taskbar
                // entry, the normal state and the selected category.
                Click(main, "showMainWindowToolStripMenuItem");
                Assert.True(main.Visible);
                Assert.True(main.ShowInTaskbar);
                Assert.Equal(FormWindowState.Normal, main.WindowState);
                Assert.Equal("Work", categories.SelectedItem);
            });
        }

        [Fact]
        public void StartMinimizedHidesTheWindowInTheTrayAndShowMainWindowBringsItBack()
        {
            // Saved before the main window starts, so startup reads it.
            new Settings().minimizeOnStartup = true;
            // A window manager, which does the minimizing.
            Process windowManager = Process.Start("openbox");
            // Gives the window manager time to start before any window is shown.
            Thread.Sleep(2000);
            try
            {
                RunUi(() =>
                {
                    frmMain main = Start();
                    // Pumps until startup has hidden the window in the tray.
                    PumpUntil(() => !main.Visible);
                    Assert.False(main.Visible);
                    Assert.True(Get<NotifyIcon>(main, "notifyIcon").Visible);
                    Click(main, "showMainWindowToolStripMenuItem");
                    // After the restore the window stays visible, so this pumps the full 3
                    // seconds, long enough for a late minimize to hide it again.
                    PumpUntil(() => !main.Visible, 3000);
                    Assert.True(main.Visible);
                    Assert.Equal(FormWindowState.Normal, main.WindowState);
                });
            }
            finally
            {
                // Killed in finally, so the window manager is ended even when an assertion fails.
                windowManager.Kill();
            }
        }

        [Fact]
        public void ExitFromTheTrayRemembersTheOpenCategoryAndTakesTheIconAway()
        {
            AddCategory("Home");
            AddCategory("Work");
            // With LoadLastCategory on, exiting saves the selected category.
            new Settings().LoadLastCategory = true;
            RunUi(() =>
            {
                frmMain main = Start();
                // What minimizing does (no window manager here to minimize).
                main.Hide();
                main.ShowInTaskbar = false;
                var icon = Get<NotifyIcon>(main, "notifyIcon");
                // Shown by hand, as minimizing would, so the test can check that exit hides it.
                icon.Visible = true;
                Get<ToolStripComboBox>(main, "cbCategories").SelectedIndex = 1;
                Click(main, "exitToolStripMenuItem1");
                Assert.True(main.IsDisposed);
                Assert.False(icon.Visible);
                // Takes the quits that Application.Exit posted, one each DoEvents, so that no later
                // dialog's message loop ends on them.
                PumpUntil(() => false, 500);
            });
            // The saved category is its index, here 1 for Work.
            Assert.Equal(1, new Settings().Category);
        }

        [Fact]
        public void SettingsDialogSavesWhatItShowsAndTheListAppliesIt()
        {
            AddCategory("Work");
            AddNote("Work", "A", "01:02:03 - 04-05-2006", "", "a");
            AddNote("Work", "B", "01:02:03 - 04-05-2006", "", "b");
            RunUi(() =>
            {
                // A culture whose decimal separator is a comma reads the settings the same.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // de-DE uses a comma as its decimal separator, so saving 0.5 and reading it back
                // must not depend on the culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    frmMain main = Start();
                    Click(main, "btnSettings");
                    Assert.True(Notes(main).GridLines);
                    // With alternate colors on, the second row is painted in the chosen red.
                    Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0).ToArgb(), Notes(main).Items[1].BackColor.ToArgb());
                }
                finally
                {
                    // Restored in finally, so later tests run under the earlier culture.
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }, Dialog.Of<frmSettings>(dialog =>
            {
                // The dialog shows the defaults: opacity 100 percent and backup on startup
                // checked.
                Assert.Equal(100, Get<NumericUpDown>(dialog, "nudOpacity").Value);
                Assert.True(Get<CheckBox>(dialog, "cbxBackupOnStartup").Checked);
                // 50 in the dialog is saved as an opacity of 0.5.
                Get<NumericUpDown>(dialog, "nudOpacity").Value = 50;
                Get<ComboBox>(dialog, "cbRemindersPosition").SelectedItem = "Bottom";
                Get<CheckBox>(dialog, "cbxGridLines").Checked = true;
                dialog.cbxAlternateColor.Checked = true;
                Get<Button>(dialog, "btnColor").BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
                Get<CheckBox>(dialog, "cbxLoadLastCategory").Checked = true;
                Click(dialog, "btnOK");
            }));

            Settings settings = new Settings();
            Assert.Equal(0.5, settings.opacity);
            Assert.Equal("Bottom", settings.RemindersPosition);
            Assert.True(settings.showGridLines && settings.AlternateColor && settings.LoadLastCategory);
            Assert.Equal("255,0,0", string.Join(",", settings.theColor.R, settings.theColor.G, settings.theColor.B));
        }

        [Fact]
        public void PasswordSetInSettingsEncryptsTheDatabaseWhichThenAsksForIt()
        {
            AddCategory("Work");
            RunUi(() => Click(Start(), "btnSettings"), Dialog.Of<frmSettings>(dialog =>
            {
                // The password contains ; and =, which separate parts of a connection string, and
                // the database must still open with it later.
                Get<TextBox>(dialog, "txtPassword").Text = "se;cr=et";
                Click(dialog, "btnOK");
            }));
            byte[] head = new byte[16];
            using (FileStream file = File.OpenRead(DatabaseFile))
                file.Read(head, 0, 16);
            // A plain SQLite file starts with the 16 bytes "SQLite format 3" followed by a zero,
            // so anything else here shows the file was encrypted.
            Assert.NotEqual("SQLite format 3\0", Encoding.ASCII.GetString(head));

            // A new helper has no password yet, so its first call opens the prompt.
            var fresh = new SQLiteHelper.SQLiteHelper();
            // Cancelling the prompt gives an empty table list instead of an error.
            RunUi(() => Assert.Empty(fresh.GetTableNames()), Dialog.Of<frmPassword>(prompt =>
            {
                Click(prompt, "btnCancel");
            }));

            fresh = new SQLiteHelper.SQLiteHelper();
            int prompts = 0;
            Action<frmPassword> answer = prompt =>
            {
                // The first answer is wrong, so the prompt opens a second time and gets the right
                // password.
                prompt.txtPass.Text = prompts++ == 0 ? "wrong" : "se;cr=et";
                Click(prompt, "btnOK");
            };
            RunUi(() => Assert.Equal(new[] { "Work" }, fresh.GetTableNames()), Dialog.Of(answer), Dialog.Of(answer));
            // Two prompts in all, one per answer.
            Assert.Equal(2, prompts);
        }

        [Fact]
        public void DatabaseViewerShowsTheColumnsAndRowsOfTheChosenTable()
        {
            AddCategory("Work");
            AddNote("Work", "Call", "01:02:03 - 04-05-2006", "", "a");
            RunUi(() =>
            {
                var viewer = new frmDBViewer();
                viewer.Show();
                var tables = Get<ListBox>(viewer, "lstTables");
                Assert.Equal(new object[] { "Work" }, tables.Items.Cast<object>());
                tables.SelectedIndex = 0;

                var columns = Get<ListView>(viewer, "listColumns").Items.Cast<ListViewItem>()
                    .Select(i => i.Text + " " + i.SubItems[1].Text + " " + i.SubItems[2].Text);
                // Each row shows the column name, its data type and whether null is allowed; only
                // Reminder and Content accept null.
                Assert.Equal(new[] { "ID INTEGER False", "Name String False", "DateCreated String False",
                    "DateModified String False", "Reminder String True", "Content String True" }, columns);
                ListViewItem row = Get<ListView>(viewer, "listRows").Items.Cast<ListViewItem>().Single();
                // The first three cells are ID, Name and DateCreated, with ID 1 on the only row.
                Assert.Equal(new[] { "1", "Call", "01:02:03 - 04-05-2006" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text));
            });
        }

        [Fact]
        public void HelperCreatesATableFromAColumnListAndSearchesIt()
        {
            // A prompt is cancelled, so that a failing call throws instead of waiting.
            RunUi(() =>
            {
                // The space in the name is dropped when the table is made, as MyContacts below
                // shows, while calls still accept "My Contacts".
                var table = new Table { Name = "My Contacts" };
                // A column added with no type becomes VARCHAR and allows null. The helper puts an
                // ID INTEGER column that refuses null before it.
                table.Columns.Add("Person");
                table.Columns.Add("Age", dbDataTypes.INTEGER, false);
                table.Columns.Add("Phone Number", dbDataTypes.String);
                helper.CreateTable(table);
                // A table without the Person column.
                AddCategory("Work");
                // Values follow the column order, with ID first.
                helper.CreateEntry("My Contacts", new object[] { null, "Ann Lee", 30, "555 0100" });
                // The apostrophe in "Ann's brother" has to survive both the insert and the search
                // below.
                helper.CreateEntry("My Contacts", new object[] { null, "Bob", 41, "Ann's brother" });

                var columns = helper.GetColumnsFromTableName("My Contacts").Select(c => c.Name + " " + c.DataType + " " + c.AllowNull);
                Assert.Equal(new[] { "ID INTEGER False", "Person VARCHAR True", "Age INTEGER False", "Phone Number String True" }, columns);
                // Searching one column matches part of a value and finds only Ann Lee. Work has no
                // Person column, and Bob's row has Ann only in its phone column.
                ListWithName found = helper.SearchDatabase("Person", "Ann").Single();
                Assert.Equal(new[] { "MyContacts", "Ann Lee" }, new[] { found.TableName, found.SubItems[0] });
                // Without a column name every column is searched, so "brother" finds Bob through
                // Phone Number.
                Assert.Equal("Bob", helper.SearchDatabase("brother").Single().SubItems[0]);
                helper.DeleteTable("My Contacts");
                Assert.DoesNotContain("MyContacts", helper.GetTableNames());
            }, Dialog.Of<frmPassword>(prompt => Click(prompt, "btnCancel")));
        }

        [Fact]
        public void HelperMatchesRowsOnTheWholeValueAndThrowsAnErrorThatIsNoPasswordError()
        {
            AddCategory("Work");
            AddNote("Work", "Call Ann", "01:02:03 - 04-05-2006", "", "a");
            AddNote("Work", "Mail", "01:02:03 - 04-05-2006", "", "b");
            var entry = new EntryList();
            entry.Add("Reminder", System.Data.DbType.String, "2030-01-02 03:04");
            // Update and delete match rows whose Name equals the whole value "Call Ann", so Mail
            // is left untouched.
            helper.UpdateEntry("Work", entry, "Name", "Call Ann");
            Assert.Equal("2030-01-02 03:04", helper.GetEntries("Work")[0].SubItems[3]);
            helper.DeleteEntry("Work", "Name", "Call Ann");
            Assert.Equal(new[] { "Mail" }, helper.GetEntries("Work").Select(n => n.SubItems[0]));

            // A note without a name breaks the column's NOT NULL; Cancel on the prompt gives it back.
            RunUi(() => Assert.ThrowsAny<Exception>(() => AddNote("Work", null, "01:02:03 - 04-05-2006", "", "c")),
                Dialog.Of<frmPassword>(prompt => Click(prompt, "btnCancel")));
        }

        [Fact]
        public void BackupCopiesTheDatabaseUnderANewNameAndKeepsEarlierOnes()
        {
            AddCategory("Work");
            string backups = Path.Combine(folder, "Backups");
            new Settings().backupFolder = backups;
            Directory.CreateDirectory(backups);
            // This earlier backup must survive the new one being written.
            File.WriteAllText(Path.Combine(backups, "NotesDB_earlier.sqdb"), "earlier");

            BackupManager.backup();

            string[] files = Directory.GetFiles(backups).Select(Path.GetFileName).OrderBy(f => f).ToArray();
            Assert.Equal(2, files.Length);
            // Sorted by name, the new backup comes first and the earlier file second, so files[0]
            // is the new copy.
            Assert.Equal("NotesDB_earlier.sqdb", files[1]);
            // The backup is a byte-for-byte copy of the database file.
            Assert.Equal(File.ReadAllBytes(DatabaseFile), File.ReadAllBytes(Path.Combine(backups, files[0])));
        }

        [Fact]
        public void SettingsRestoreAMissingElementWithItsDefault()
        {
            var config = new XmlDocument();
            config.Load(configPath);
            XmlNode gridLines = config.SelectSingleNode("//Settings/GridLines");
            // Removes GridLines from the saved config file before any Settings reads it.
            gridLines.ParentNode.RemoveChild(gridLines);
            config.Save(configPath);

            // The missing value reads as its default, False, and the Settings object writes it
            // back to the file.
            Assert.False(new Settings().showGridLines);
            config.Load(configPath);
            Assert.Equal("False", config.SelectSingleNode("//Settings/GridLines").InnerText);
        }
    }
}
