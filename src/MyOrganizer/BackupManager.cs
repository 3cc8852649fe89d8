using System;
using System.IO;

namespace MyOrganizer
{
    static class BackupManager
    {
        /// <summary>
        /// Copies the database file into the backup folder, which is created when missing, under a
        /// name that carries the date and time, so earlier backups stay.
        /// </summary>
        public static void backup()
        {
            Settings settings = new Settings();
            string databaseFile = Path.Combine(settings.databaseFolder, "NotesDB.sqdb");
            string backupFolder = settings.backupFolder;

            Directory.CreateDirectory(backupFolder);
            File.Copy(databaseFile, Path.Combine(backupFolder, "NotesDB_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".sqdb"), true);
        }
    }
}
