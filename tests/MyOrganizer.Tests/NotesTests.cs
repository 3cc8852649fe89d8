/*
 * Drives categories and notes through the main window and its dialogs, then checks both what the
 * window shows and what the helper reads from the database. Each test seeds categories and notes
 * through the base class and starts the main window inside RunUi. Any modal dialog that a step
 * opens is answered by a Dialog.Of handler passed after that step. A note read back from the
 * helper holds five values in order: name, date created, date modified, reminder and content, with
 * the content stored as rich text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MyLib;
using MyOrganizer.Dialogs;
using SQLiteHelper;
using Xunit;

namespace MyOrganizer.Tests
{
    /// <summary>
    /// Categories and notes through the main window, as a user drives it.
    /// </summary>
    public class NotesTests : NoteAppTest
    {
        [Fact]
        public void CreateCategoryMakesTheTableUnderItsCleanNameAndSelectsIt()
        {
            RunUi(() =>
            {
                frmMain main = Start();
                Click(main, "btnCreateNewCat");
                var categories = Get<ToolStripComboBox>(main, "cbCategories");
                // The name "My Work!" loses its space and punctuation, which gives the table name
                // MyWork; that table is then selected.
                Assert.Equal("MyWork", categories.SelectedItem);
            }, Dialog.Of<frmCreateCat>(dialog =>
            {
                Get<TextBox>(dialog, "txtName").Text = "My Work!";
                Click(dialog, "btnCreate");
            }));
            Assert.Equal(new[] { "MyWork" }, helper.GetTableNames());
        }

        [Fact]
        public void CreateCategoryRefusesAnEmptyOrExistingName()
        {
            AddCategory("Work");
            RunUi(() =>
            {
                Click(Start(), "btnCreateNewCat");
            }, Dialog.Of<frmCreateCat>(dialog =>
            {
                // "!?" leaves nothing after cleaning, so it counts as no name. "work" then matches
                // the existing Work regardless of case.
                Get<TextBox>(dialog, "txtName").Text = "!?";
                Click(dialog, "btnCreate");
                Get<TextBox>(dialog, "txtName").Text = "work";
                Click(dialog, "btnCreate");
                // Cancel closes the dialog so RunUi can return; neither attempt created a table.
                Click(dialog, "btnCancel");
            }));
            Assert.Equal(new[] { "No Name", "Category Exists" }, messages);
            Assert.Equal(new[] { "Work" }, helper.GetTableNames());
        }

        [Fact]
        public void CreateNoteSavesAllColumnsAndRefusesAnEmptyName()
        {
            AddCategory("Work");
            DateTime reminder = new DateTime(2030, 1, 2, 3, 4, 0);
            RunUi(() =>
            {
                frmMain main = Start();
                Click(main, "btnCreateNewNote");
                frmNoteView view = Open<frmNoteView>();
                Assert.Equal("Create", view.btnSave.Text);
                // A name of only spaces is refused like an empty one, and the editor stays open.
                view.txtName.Text = " ";
                view.btnSave.PerformClick();
                Assert.Equal(new[] { "Missing Name" }, messages);
                Assert.False(view.IsDisposed);

                view.txtName.Text = "Shopping";
                view.rtbView.Text = "Milk and bread";
                view.rtbView.SelectAll();
                // Making the whole text bold puts the \b control word, checked below, into the
                // stored rich text.
                Click(view, "btnBold");
                view.cbxEnableReminder.Checked = true;
                view.dtpReminder.Value = reminder;
                view.btnSave.PerformClick();

                ListViewItem item = Notes(main).Items.Cast<ListViewItem>().Single();
                Assert.Equal("Shopping", item.Text);
                Assert.Equal(reminder, DateTime.Parse(item.SubItems[3].Text));
            });

            ListWithName note = helper.GetEntries("Work").Single();
            Assert.Equal(5, note.SubItems.Count);
            // ParseExact throws unless DateCreated has the form HH:mm:ss - dd-MM-yyyy, so this
            // line is itself the check.
            DateTime.ParseExact(note.SubItems[1], "HH:mm:ss - dd-MM-yyyy", null);
            Assert.Contains("\\b", note.SubItems[4]);
            Assert.Equal("Milk and bread", PlainText(note.SubItems[4]));
        }

        [Fact]
        public void EditNoteUpdatesItAndKeepsTheDateCreated()
        {
            AddCategory("Work");
            AddNote("Work", "Call", "01:02:03 - 04-05-2006", "", "old text", true);
            RunUi(() =>
            {
                frmMain main = Start();
                Select(Notes(main), 0);
                Click(main, "btnEditNote");
                frmNoteView view = Open<frmNoteView>();
                Assert.Equal("Call", view.txtName.Text);
                Assert.Equal("old text", view.rtbView.Text.Trim());
                view.rtbView.Select(0, 1);
                // The first loaded character is bold, so the stored formatting survives loading
                // into the editor.
                Assert.True(view.rtbView.SelectionFont.Bold);
                // The seeded note has an empty reminder, so the reminder box loads unchecked.
                Assert.False(view.cbxEnableReminder.Checked);
                view.rtbView.Text = "new text";
                view.btnSave.PerformClick();
            });

            ListWithName note = helper.GetEntries("Work").Single();
            Assert.Equal("Call", note.SubItems[0]);
            // DateCreated keeps its seeded value while DateModified is rewritten, so the two
            // differ after the save.
            Assert.Equal("01:02:03 - 04-05-2006", note.SubItems[1]);
            Assert.NotEqual(note.SubItems[1], note.SubItems[2]);
            Assert.Equal("new text", PlainText(note.SubItems[4]));
        }

        [Fact]
        public void ViewNoteShowsItInThePreviewAndInItsOwnWindow()
        {
            AddCategory("Work");
            AddNote("Work", "Call", "01:02:03 - 04-05-2006", "", "call the bank", true);
            RunUi(() =>
            {
                frmMain main = Start();
                Select(Notes(main), 0);
                Assert.Equal("call the bank", Get<RichTextBox>(main, "rtbNote").Text.Trim());
                Click(main, "contextView");
                frmViewer viewer = Open<frmViewer>();
                // The viewer's title is the note's name.
                Assert.Equal("Call", viewer.Text);
                Assert.Equal("call the bank", viewer.rtbView.Text.Trim());
                viewer.rtbView.Select(0, 1);
                Assert.True(viewer.rtbView.SelectionFont.Bold);
            });
        }

        [Fact]
        public void MoveNoteAddsItToTheOtherCategoryAndRemovesItFromItsOwn()
        {
            AddCategory("Work");
            AddCategory("Home");
            // This note has a reminder, and the whole row, dates and reminder included, must
            // arrive unchanged in Home.
            AddNote("Work", "Call", "01:02:03 - 04-05-2006", "2030-01-02 03:04", "call the bank");
            List<string> before = helper.GetEntries("Work").Single().SubItems;
            RunUi(() =>
            {
                frmMain main = Start();
                Get<ToolStripComboBox>(main, "cbCategories").SelectedItem = "Work";
                Select(Notes(main), 0);
                Click(main, "contextMove");
                Assert.Empty(Notes(main).Items);
            }, Dialog.Of<frmMove>(dialog =>
            {
                // The move dialog leaves out the note's own category.
                Assert.Equal(new object[] { "Home" }, dialog.cbCategories.Items.Cast<object>());
                Click(dialog, "btnOK");
            }));
            Assert.Empty(helper.GetEntries("Work"));
            Assert.Equal(before, helper.GetEntries("Home").Single().SubItems);
        }

        [Fact]
        public void DeleteNoteRemovesItAfterConfirmation()
        {
            AddCategory("Work");
            AddNote("Work", "Call", "01:02:03 - 04-05-2006", "", "a");
            AddNote("Work", "Mail", "01:02:03 - 04-05-2006", "", "b");
            // The confirmation message is answered with Yes.
            messageAnswer = DialogResult.Yes;
            RunUi(() =>
            {
                frmMain main = Start();
                // Row 0 is Call, the first seeded note, so only Mail remains.
                Select(Notes(main), 0);
                Click(main, "btnDeleteNote");
                Assert.Equal(new[] { "Mail" }, Notes(main).Items.Cast<ListViewItem>().Select(i => i.Text));
            });
            Assert.Equal("Mail", helper.GetEntries("Work").Single().SubItems[0]);
        }

        [Fact]
        public void DeleteCategoryDropsItsTableAfterConfirmation()
        {
            AddCategory("Work");
            AddCategory("Home");
            AddNote("Work", "Call", "01:02:03 - 04-05-2006", "", "a");
            messageAnswer = DialogResult.Yes;
            RunUi(() =>
            {
                frmMain main = Start();
                var categories = Get<ToolStripComboBox>(main, "cbCategories");
                // Selecting Work before the delete makes it the category removed, which leaves
                // Home.
                categories.SelectedItem = "Work";
                Click(main, "btnDeleteCat");
                Assert.Equal(new object[] { "Home" }, categories.Items.Cast<object>());
            });
            Assert.Equal(new[] { "Home" }, helper.GetTableNames());
        }

        [Fact]
        public void SearchListsEachMatchingNoteOnceWithItsCategory()
        {
            AddCategory("Work");
            AddCategory("Home");
            AddNote("Work", "Bank", "01:02:03 - 04-05-2006", "", "call the bank");
            AddNote("Home", "Garden", "01:02:03 - 04-05-2006", "", "water the garden");
            // "Bank" matches both the name and the content of its note yet must appear only once.
            // "Banking" also matches, while "Garden" does not match at all.
            AddNote("Home", "Banking", "01:02:03 - 04-05-2006", "", "bank statements");
            RunUi(() =>
            {
                frmMain main = Start();
                Get<ToolStripPromptTextBox>(main, "txtSearch").Text = "bank";
                Click(main, "btnSearch");
                frmSearch search = Open<frmSearch>();
                var rows = search.listVnotes.Items.Cast<ListViewItem>().Select(i => i.Text + "/" + i.SubItems[3].Text);
                // Rows are sorted first, since only the set of results is checked. The fourth
                // column of each row holds its category.
                Assert.Equal(new[] { "Bank/Work", "Banking/Home" }, rows.OrderBy(r => r));

                search.listVnotes.Items[0].Selected = true;
                // Calls the double-click handler directly with null arguments; it acts on the
                // selected row.
                Call(search, "listVnotes_MouseDoubleClick", null, null);
                Assert.Contains("bank", Open<frmViewer>().rtbView.Text);
            });
        }

        [Fact]
        public void ClosingTheSearchResultsLeavesTheMainWindowOpen()
        {
            AddCategory("Home");
            AddNote("Home", "Dentist", "01:02:03 - 04-05-2006", "", "call the dentist");
            RunUi(() =>
            {
                frmMain main = Start();
                Get<ToolStripPromptTextBox>(main, "txtSearch").Text = "dentist";
                Click(main, "btnSearch");
                // Closing the results window must leave its owner open.
                Open<frmSearch>().Close();
                Assert.False(main.IsDisposed);
            });
        }

        [Fact]
        public void SearchRefusesShortInputAndSaysWhenNothingMatches()
        {
            AddCategory("Work");
            AddNote("Work", "Bank", "01:02:03 - 04-05-2006", "", "call the bank");
            RunUi(() =>
            {
                frmMain main = Start();
                var search = Get<ToolStripPromptTextBox>(main, "txtSearch");
                // An empty keyword and a one-letter keyword are both too short. "zebra" is long
                // enough but matches nothing.
                foreach (string text in new[] { "", "b", "zebra" })
                {
                    search.Text = text;
                    Click(main, "btnSearch");
                }
                // Open<frmSearch> gives null here, so none of the three searches opened a results
                // window.
                Assert.Null(Open<frmSearch>());
            });
            Assert.Equal(new[] { "No Search Keyword", "No Search Keyword", "No Resaults" }, messages);
        }

        [Fact]
        public void F5ReloadsTheNotesList()
        {
            AddCategory("Work");
            RunUi(() =>
            {
                frmMain main = Start();
                // The note is written straight to the database after the window has loaded, so the
                // list stays empty until F5 reloads it.
                AddNote("Work", "Call", "01:02:03 - 04-05-2006", "", "a");
                Assert.Empty(Notes(main).Items);
                Call(main, "frmMain_KeyDown", main, new KeyEventArgs(Keys.F5));
                Assert.Single(Notes(main).Items);
            });
        }

        [Fact]
        public void ClickingAColumnHeaderSortsDatesAsDates()
        {
            AddCategory("Work");
            // As text, the dates would sort C, A, B by their leading times 08, 09, 10. As dates,
            // 01-02-2019, 02-01-2020 and 03-01-2021 give A, B, C.
            AddNote("Work", "B", "10:00:00 - 02-01-2020", "", "b");
            AddNote("Work", "A", "09:00:00 - 01-02-2019", "", "a");
            AddNote("Work", "C", "08:00:00 - 03-01-2021", "", "c");
            RunUi(() =>
            {
                EnhancedListView list = Notes(Start());
                Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal("ABC", String.Concat(list.Items.Cast<ListViewItem>().Select(i => i.Text)));
                // A second click on the same column reverses the order.
                Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal("CBA", String.Concat(list.Items.Cast<ListViewItem>().Select(i => i.Text)));
            });
        }
    }
}
