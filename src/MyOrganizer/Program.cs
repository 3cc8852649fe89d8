/*
 * Starts the MyOrganizer desktop app, sending unhandled UI-thread exceptions to the error reporter
 * before running the Startup form.
 */
using System;
using System.Windows.Forms;

namespace MyOrganizer
{
    static class Program
    {
        /// <summary>
        /// Built from the product name, e.g. MyOrganizer gives MyOrganizerInfo.xml.
        /// </summary>
        static string xmlFileUrl = "http://updates.example/" + Application.ProductName + "Info.xml";
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.ThreadException += (sender, e) => { MyLib.ErrorReporting.Report(e); };
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Startup());
        }
    }
}
