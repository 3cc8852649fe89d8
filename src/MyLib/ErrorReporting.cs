using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using System.Web;
using System.ComponentModel;

namespace MyLib
{
    static class ErrorReporting
    {
        /// <summary>
        /// Shows the message first, then posts the details from a background thread so the request
        /// does not hold up the UI.
        /// </summary>
        public static void Report(ThreadExceptionEventArgs error)
        {
            MessageBox.Show(error.Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                string appVersion = Application.ProductName + " v" + Application.ProductVersion;
                string query = "http://reports.example/reporterrors.php?arg1=" + appVersion + "&arg2=" + HttpUtility.UrlEncode(error.Exception.Message) + "&arg3=" + HttpUtility.UrlEncode(string.Join(", ", error.Exception.Data.Cast<DictionaryEntry>().Select(d => d.Key + "=" + d.Value))) + "&arg4=" + HttpUtility.UrlEncode(error.Exception.Source.ToString()) + "&arg5=" + HttpUtility.UrlEncode(error.Exception.StackTrace.ToString());

                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(query);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // The response is fetched only to send the request, and closed unread so that its
                // connection is free for the next request. An exception here is caught by the
                // BackgroundWorker and, with no RunWorkerCompleted handler, goes unnoticed.
                request.GetResponse().Close();
            });
            bgWorker.RunWorkerAsync();
        }
    }
}
