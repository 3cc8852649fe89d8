/*
 * Loads an XML update manifest off the UI thread, compares its version with the running product
 * version, and reports through one of two events. updateAvilableEvent receives the message to
 * show, and updateNOTAvilableEvent also fires on any load or parse failure. CheckForUpdates is
 * async void, so callers cannot await it and learn the result only through these events.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace MyLib
{
    internal class UpdateChecker
    {
        private Version AppVersion { get; set; }
        private Version OnlineVersion { get; set; }
        private string Changes { get; set; }

        public event EventHandler<string> updateAvilableEvent;
        public event EventHandler updateNOTAvilableEvent;

        public UpdateChecker()
        {
            AppVersion = new Version(Application.ProductVersion);
        }

        public async void CheckForUpdates(string xmlFileURL)
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                // With no resolver, DTDs and external entities the manifest refers to are not
                // fetched.
                xd.XmlResolver = null;
                await Task.Run(() =>
                {
                    xd.Load(xmlFileURL);
                });

                foreach (XmlNode node in xd.DocumentElement)
                {
                    if (node.Name == "CurrentVersion")
                    {
                        OnlineVersion = new Version(node.InnerText);
                    }
                    if (node.Name == "Changes")
                    {
                        Changes = node.InnerText;
                    }
                }

                if (OnlineVersion > AppVersion)
                {
                    // Change text that is empty, a single space or "None" is left out of the
                    // message.
                    if (updateAvilableEvent != null && Changes != "" && Changes != " " && Changes != "None")
                        updateAvilableEvent(this, "New update available, click Yes to download, click No to exit application." + Environment.NewLine + "Changes: " + Environment.NewLine + Changes);
                    else if (updateAvilableEvent != null)
                        updateAvilableEvent(this, "New update available, click Yes to download, click No to exit application.");
                }
                else
                    if(updateNOTAvilableEvent != null)
                        updateNOTAvilableEvent(this, null);
            }
            catch (Exception)
            {
                if (updateNOTAvilableEvent != null)
                    updateNOTAvilableEvent(this, null);
            }
        }
    }
}
