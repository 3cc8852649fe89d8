/*
 * Checks a first start of the program in an empty folder: Startup writes default settings and the
 * database file there, the main window lists no categories, and no message box appears. Two tables
 * are then created directly with the columns read from frmMain, and a second start lists them,
 * Home before Work, even though Work was made first.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MyOrganizer.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void FirstStartWritesDefaultSettingsAndDatabaseThenListsTheCategories()
        {
            RunUi(() =>
            {
                new Startup();
                Settings settings = new Settings();
                Assert.Equal(1.0, settings.opacity);
                Assert.Equal("Top", settings.RemindersPosition);
                Assert.True(settings.backupOnStartup);
                Assert.Equal(folder, settings.databaseFolder);
                Assert.True(File.Exists(DatabaseFile));
                Assert.Empty(Get<ToolStripComboBox>(Open<frmMain>(), "cbCategories").Items);
            });
            // RunUi records each message box caption it answers, so an empty list means none
            // appeared.
            Assert.Empty(messages);

            var helper = new SQLiteHelper.SQLiteHelper();
            string[] names = Get<string[]>(typeof(frmMain), "dbColNames");
            // Every column is String typed, and the all-false array allows no nulls.
            helper.CreateTable("Work", names, new bool[names.Length], Enumerable.Repeat(DbType.String, names.Length).ToArray());
            helper.CreateTable("Home", names, new bool[names.Length], Enumerable.Repeat(DbType.String, names.Length).ToArray());

            RunUi(() =>
            {
                new Startup();
                var categories = Get<ToolStripComboBox>(Open<frmMain>(), "cbCategories");
                Assert.Equal(new[] { "Home", "Work" }, categories.Items.Cast<string>());
            });
        }
    }
}
