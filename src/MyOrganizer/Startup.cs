using System;
using System.IO;
using System.Windows.Forms;

namespace MyOrganizer
{
    /// <summary>
    /// Starts the program: the settings file first, since frmMain's fields read settings, then the
    /// database when its file is missing, then the main window. It has no MainForm; the forms'
    /// FormClosed handlers end the process when the last one closes.
    /// </summary>
    class Startup : ApplicationContext
    {
        public Startup()
        {
            new Settings().CheckSettingsFile();

            SQLiteHelper.SQLiteHelper sqliteHelper = new SQLiteHelper.SQLiteHelper();
            if (!File.Exists(sqliteHelper.DatabaseFile))
                sqliteHelper.CreateDatabase();

            new frmMain().Show();
        }
    }
}
