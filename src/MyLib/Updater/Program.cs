using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace MyLib.Updater
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
            Updater updater = new Updater();

            // If there're no args then that means user is running Updater.exe directly.
            if (args.Length == 0)
            {
                MessageBox.Show("You cannot directly run this application.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Application.Exit();
                return;
            }
            if (args.Length != 0 && args[0] != null)
            {
                updater.silentUpdate = bool.Parse(args[0]);
                updater.downloadOnStartup = bool.Parse(args[1]);
                updater.xmlFileURL = args[2];
                updater.AppVersion = long.Parse(args[3]);
                updater.appExecutablePath = args[4];
            }
            if (updater.silentUpdate)
            {
                updater.StartUpdate();
            }
            else
            {
                Application.Run(updater);
            }

        }
        private static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            /** Delete Updater.exe on exit. **/
            string PathToFileToDelete = Application.ExecutablePath;
            Process process = new Process();
            // Configure the process using the StartInfo properties.
            ProcessStartInfo startInfo = new ProcessStartInfo();

            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.FileName = "cmd.exe";
            string timeoutValue = "timeout 3";
            string deleteFile = "del \"" + PathToFileToDelete + "\"";

            startInfo.Arguments = "/C" + timeoutValue + "&& " + deleteFile;
            process.StartInfo = startInfo;
            process.Start();
        }
    }
}
