/*
 * Keeps the application's settings in an XML file beside the executable, with one element per
 * setting under a Settings element inside a root named after the product. CheckSettingsFile writes
 * that file with defaults when it is missing and raises one of two events. Each property then
 * loads, edits and saves the whole file on every get or set. The two parallel arrays pair each
 * element name with its default by index, and the properties reach them by fixed positions, so
 * their order matters. LoadNode adds a missing element back with its default.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Linq;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace MyOrganizer
{
    class Settings
    {
        /// <summary>
        /// Built from Application.StartupPath, so the file sits with the executable whatever the
        /// current directory is.
        /// </summary>
        public string configPath = Path.Combine(Application.StartupPath, "Config.xml");
        //=====Default Values =====//
        string[] SettingsElements = new string[] { "Opacity", "RemindersPosition", "KeepOnTop", "BackupOnStartup", "BackupFolder", 
            "DatabaseFolder", "MinimizeOnStartup", "RemindersOnStartup", "GridLines", "AlternateColor", "Color", "LoadLastCategory", "Category" };
        /// <summary>
        /// Must keep the same length and order as SettingsElements, since both are indexed
        /// together; index 10, "Color", defaults to "0,0,0".
        /// </summary>
        string[] ElementValues = new string[] { "1.0", "Top", "False", "True", @"%CD%\Backup", "%CD%", "False", "False", "False", "False", "0,0,0", "False", "0" };

        //=====Event when Settings file is OK =====//
        public event EventHandler settingsOK;
        //=====Event when Settings file is not found =====//
        public event EventHandler settingsNotFound;

        /// <summary>
        /// Only checks that the file exists; the content of an existing file is not examined here.
        /// Both events are raised with null event arguments.
        /// </summary>
        public void CheckSettingsFile()
        {
            //Check for the Config.xml and create one if it's not there
            if (!File.Exists(configPath))
            {
                //=====Create the Document =====//
                XmlDocument XmlDoc = new XmlDocument();
                // Create the XML Declaration, and append it to XML document 
                XmlDeclaration xmldecl = XmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
                // LoadNode and SaveNode reach the settings through DocumentElement.FirstChild when
                // adding nodes, so Settings must stay the root's first child.
                XmlElement XmlRoot = XmlDoc.CreateElement(Application.ProductName);
                XmlElement Settings = XmlDoc.CreateElement("Settings");

                for (int i = 0; i < SettingsElements.Length; i++)
                {
                    //=====Add Nodes =====//
                    XmlElement Node = XmlDoc.CreateElement(SettingsElements[i]);
                    Node.InnerText = ElementValues[i];
                    Settings.AppendChild(Node);
                }

                XmlRoot.AppendChild(Settings);
                // The declaration is appended before the root so it is the document's first node.
                XmlDoc.AppendChild(xmldecl);
                XmlDoc.AppendChild(XmlRoot);
                XmlDoc.Save(configPath);

                // Raised after Save, so handlers can already read the freshly written defaults.
                if (settingsNotFound != null)
                {
                    settingsNotFound(this, null);
                }
            }
            else
            {
                if (settingsOK != null)
                {
                    settingsOK(this, null);
                }
            }
        }

        /// <summary>
        /// A missing element makes SelectSingleNode return null, and reading InnerText throws. The
        /// catch then appends the element with its default from ElementValues, saves the file and
        /// returns that default. A name absent from SettingsElements gets empty text.
        /// </summary>
        string LoadNode(string NodeName)
        {
            string NodeValue = "";
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.Load(configPath);
            // With the default layout this builds "//Settings/Opacity" for NodeName "Opacity".
            XmlNode Node = XmlDoc.SelectSingleNode("//" + XmlDoc.DocumentElement.FirstChild.Name + "/" + NodeName);
            try
            {
                NodeValue = Node.InnerText;
            }
            catch (Exception)
            {
                //=====If the specified node does not exist, create it =====//
                XmlElement NewNode = XmlDoc.CreateElement(NodeName);

                // Names in SettingsElements are distinct, so at most one default is assigned.
                for (int i = 0; i < SettingsElements.Length; i++)
                {
                    if (SettingsElements[i] == NodeName)
                    {
                        NewNode.InnerText = ElementValues[i];
                    }
                }

                XmlDoc.DocumentElement.FirstChild.AppendChild(NewNode);
                XmlDoc.Save(configPath);

                NodeValue = NewNode.InnerText;
            }
            return NodeValue;
        }
        /// <summary>
        /// A missing element is created with the given value instead of a default. The file is
        /// saved in both branches.
        /// </summary>
        void SaveNode(string NodeName, string Value)
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.Load(configPath);
            XmlNode Node = XmlDoc.SelectSingleNode("//Settings/" + NodeName);
            try
            {
                Node.InnerText = Value;
            }
            catch (Exception)
            {
                XmlElement NewNode = XmlDoc.CreateElement(NodeName);
                NewNode.InnerText = Value;
                XmlDoc.DocumentElement.FirstChild.AppendChild(NewNode);
            }
            XmlDoc.Save(configPath);
        }

        /// <summary>
        /// With invariant culture, 0.85 is stored as "0.85" even where the current culture uses a
        /// comma.
        /// </summary>
        public double opacity
        {
            get
            {
                // Read and written with a dot whatever the culture, like the default "1.0".
                return double.Parse(LoadNode(SettingsElements[0]), CultureInfo.InvariantCulture);
            }
            set
            {
                SaveNode(SettingsElements[0], value.ToString(CultureInfo.InvariantCulture));
            }
        }
        public string RemindersPosition
        {
            get
            {
                return LoadNode(SettingsElements[1]);
            }
            set
            {
                SaveNode(SettingsElements[1], value);
            }
        }
        public bool keepOnTop
        {
            get
            {
                // bool.Parse accepts "True" or "False" in any case, and bool.ToString writes
                // "True"/"False", matching the defaults. Any other text throws FormatException.
                return bool.Parse(LoadNode(SettingsElements[2]));
            }
            set
            {
                SaveNode(SettingsElements[2], value.ToString());
            }
        }
        public bool backupOnStartup
        {
            get
            {
                return bool.Parse(LoadNode(SettingsElements[3]));
            }
            set
            {
                SaveNode(SettingsElements[3], value.ToString());
            }
        }
        public string backupFolder
        {
            get
            {
                // The "%CD%" placeholder is expanded only on read, so the default "%CD%\Backup"
                // becomes the current directory plus "\Backup". The setter stores its value
                // literally.
                return LoadNode(SettingsElements[4]).Replace("%CD%", Environment.CurrentDirectory);
            }
            set
            {
                SaveNode(SettingsElements[4], value);
            }
        }
        public string databaseFolder
        {
            get
            {
                return LoadNode(SettingsElements[5]).Replace("%CD%", Environment.CurrentDirectory);
            }
            set
            {
                SaveNode(SettingsElements[5], value);
            }
        }
        public bool minimizeOnStartup
        {
            get
            {
                return bool.Parse(LoadNode(SettingsElements[6]));
            }
            set
            {
                SaveNode(SettingsElements[6], value.ToString());
            }
        }
        public bool showReminders
        {
            get
            {
                return bool.Parse(LoadNode(SettingsElements[7]));
            }
            set
            {
                SaveNode(SettingsElements[7], value.ToString());
            }
        }
        public bool showGridLines
        {
            get
            {
                return bool.Parse(LoadNode(SettingsElements[8]));
            }
            set
            {
                SaveNode(SettingsElements[8], value.ToString());
            }
        }
        public bool AlternateColor
        {
            get
            {
                return bool.Parse(LoadNode(SettingsElements[9]));
            }
            set
            {
                SaveNode(SettingsElements[9], value.ToString());
            }
        }
        public Color theColor
        {
            get
            {
                // The stored form is "R,G,B". Each part is parsed as an int, and FromArgb with
                // three values gives alpha 255. A part outside 0 to 255 throws ArgumentException.
                string[] strColor = LoadNode(SettingsElements[10]).Split(',');
                List<int> numbers = strColor.Select(n => int.Parse(n)).ToList(); //Turn each string[] element into int
                return Color.FromArgb(numbers[0], numbers[1], numbers[2]);
            }
            set
            {
                // Alpha is dropped. A colour with R 255, G 128 and B 0 is saved as "255,128,0".
                string fullColor = value.R + "," + value.G + "," + value.B;
                SaveNode(SettingsElements[10], fullColor);
            }
        }
        public bool LoadLastCategory
        {
            get
            {
                return bool.Parse(LoadNode(SettingsElements[11]));
            }
            set
            {
                SaveNode(SettingsElements[11], value.ToString());
            }
        }
        public int Category
        {
            get
            {
                // The default "0" is returned until a category is saved.
                return int.Parse(LoadNode(SettingsElements[12]));
            }
            set
            {
                SaveNode(SettingsElements[12], value.ToString());
            }
        }
    }
}
