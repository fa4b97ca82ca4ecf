/*
 * Locates and loads the XML view configuration. OpenXML reads one file from an embedded resource,
 * the config folder or the custom folder. It runs the text through ReplaceDisplayTexts with a
 * ResourceManager and then parses it. OpenXMLWithInclude merges the Include and
 * IncludeTabelleAnsicht files, then a same-named custom file, into the /Viewdefinition root.
 * ReadConfig loads "<progname>.view.config.xml" this way and stores it in the ViewModus. With a
 * database, it also fills archive lists, hidden classes, unit references and tooltips from queries
 * in the config.
 */
using System;
using System.Data.Common;
using System.Xml;
using System.Text;
using Evdania.IO.Logger;
using Evdania.Extran.Database;
using System.IO;
using System.Reflection;
using Evdania.Gui.Controls;
using System.Resources;


namespace Evdania.Viewer.Core
{
#pragma warning disable 1591

    public class ConfigFile
    {
        #region Eigenschaften

        /// <summary>
        /// A path set here takes precedence; when it is empty, the "config" folder beside the
        /// assembly that holds DatenbankManager is used.
        /// </summary>
        public static string PathConfigfiles
        {
            get
            {
                if (!string.IsNullOrEmpty(sPathConfigfiles))
                {
                    return sPathConfigfiles;
                }

                return GetLangSpecificConfigPath();
            }
            set
            {
                sPathConfigfiles = value;
            }
        }
        
        private static string sPathConfigfiles = string.Empty;

        #region CustomPaths
        
        /// <summary>
        /// The CustomConfig folder under the common application path, or null when that path is
        /// empty.
        /// </summary>
        private static string PathCustomConfigFiles
        {
            get
            {
                string commonApplicationPath = HelperClassGeneral.GetCommonApplicationPath();

                if (!string.IsNullOrEmpty(commonApplicationPath))
                {
                    return Path.Combine(commonApplicationPath, "CustomConfig");
                }

                return null;
            }
        }

        #endregion CustomPaths

        #endregion
        
        
        #region Methoden

        #region custom
        /// <summary>
        /// gets, if a custom File exists for the config xml
        /// </summary>
        /// <param name="configFilename">The name of the original config file</param>
        /// <returns></returns>
        private static string GetCustomFilename(string configFilename)
        {
            // Only the file name part is kept, so a custom file is matched by name inside
            // CustomConfig whatever folder was given. Returns null when there is no custom folder
            // or no such file.
            string sFilename = Path.GetFileName(configFilename);
            if (string.IsNullOrEmpty(PathCustomConfigFiles))
            {
                return null;
            }
            sFilename = Path.Combine(PathCustomConfigFiles, sFilename);

            if (!string.IsNullOrEmpty(sFilename) && File.Exists(sFilename))
            {
                return sFilename;
            }
            return null;
        }

        #endregion custom

        #region Pfade holen

        private static string GetLangSpecificConfigPath()
        {
            string configPath = Path.GetDirectoryName(Assembly.GetAssembly(typeof(DatenbankManager)).Location);
            configPath = Path.Combine(configPath, "config");

            return configPath;
        }

        #endregion pfadholen

        /// <summary>
        /// öffnet Konfigurationdateien und auch eingebundene Konfigdateien
        /// zusammengehängt als XML
        /// </summary>
        /// <param name="dateiname">if custom, name only</param>
        /// <param name="custom"></param>
        /// <returns></returns>
        public static XmlDocument OpenXMLWithInclude(string dateiname, bool custom=false)
        {
            // The main file is read from disk, not from resources.
            XmlDocument doc = OpenXML(dateiname, false, custom);
            if (doc != null)
            {
                // prüfen, ob es andere Dateien dazu gibt und die importieren
                XmlNode n = doc.SelectSingleNode("/Viewdefinition");
                // The top-level children of each included file are appended to the end of
                // /Viewdefinition. An include counts as an embedded resource unless its Embedded
                // attribute is set to something other than "true".
                foreach (XmlNode node in doc.SelectNodes("/Viewdefinition/Include"))
                {
                    // ist das eingebettete Resource oder lokale Datei?
                    bool embedded = true;
                    if (node.Attributes["Embedded"] != null && node.Attributes["Embedded"].Value != "true")
                    {
                        embedded = false;
                    }

                    // Included files are opened with OpenXML, so any Include nodes inside them are
                    // not expanded.
                    XmlDocument includedict = OpenXML(node.InnerText, embedded);
                    foreach (XmlNode n2 in includedict.DocumentElement.ChildNodes)
                    {
                        XmlNode i = doc.ImportNode(n2, true);
                        n.AppendChild(i);
                    }
                }

                // wenn die Tabellen und Ansichten beobachtet werden sollen: in passende Reihenfolge einfügen
                XmlNode observeRank = doc.SelectSingleNode("/Viewdefinition/@ObserveRank");
                // ObserveRank is compared case-insensitively.
                bool insertAfter = observeRank != null && observeRank.Value.ToLower() == "true";
                foreach (XmlNode node in doc.SelectNodes("/Viewdefinition/IncludeTabelleAnsicht"))
                {
                    // ist das eingebettete Resource oder lokale Datei?
                    bool embedded = true;
                    if (node.Attributes["Embedded"] != null && node.Attributes["Embedded"].Value != "true")
                    {
                        embedded = false;
                    }

                    XmlDocument includedict = OpenXML(node.InnerText, embedded);
                    // With ObserveRank, Tabelle and Ansicht children go right after their
                    // IncludeTabelleAnsicht node in file order, and other children are appended.
                    // For example, children Tabelle A, Ansicht B and Foo end up as Include, A, B,
                    // and Foo at the end. Without ObserveRank, all children are appended.
                    XmlNode after = node;
                    foreach (XmlNode n2 in includedict.DocumentElement.ChildNodes)
                    {
                        XmlNode i = doc.ImportNode(n2, true);
                        if (insertAfter)
                        {
                            if (i.Name == "Tabelle" || i.Name == "Ansicht")
                            {
                                // Each node is placed after the previously inserted one, so
                                // several inserted nodes keep their order.
                                n.InsertAfter(i, after);
                                after = i;
                                continue;
                            }
                        }
                        n.AppendChild(i);
                    }
                }

                // A same-named custom file is merged last. Its children are appended after all
                // includes, and its own include nodes are not expanded.
                if (!String.IsNullOrEmpty(ConfigFile.GetCustomFilename(dateiname)))
                {
                    foreach (XmlNode n2 in ConfigFile.OpenXML(dateiname, false, true).DocumentElement.ChildNodes)
                    {
                        XmlNode i = doc.ImportNode(n2, true);
                        n.AppendChild(i);
                    }
                }
            }

            return doc;
        }

        /// <summary>
        /// liest die Ressource aus einem String
        /// getestet mit ViewClaES.view.config.xml, ViewKan.view.config.xml
        /// return string.empty im Fehlerfall
        /// </summary>
        /// <param name="strXml"></param>
        /// <returns></returns>
        private static string ReadRequiredResourceName(string strXml)
        {
            try
            {
                var settings = new XmlReaderSettings() { ValidationType = ValidationType.None };
                using (XmlReader xmlreader = XmlReader.Create(new StringReader(strXml), settings))
                {
                    while (xmlreader.Read())
                    {
                        // Reading stops at the first Viewdefinition or Insert element reached. It
                        // returns that element's ResourceName, or an empty string when the
                        // attribute is missing. A parse error is logged and also yields an empty
                        // string.
                        if (xmlreader.Name.Equals("Viewdefinition"))
                        {
                            string ret = xmlreader.GetAttribute("ResourceName");
                            if (string.IsNullOrEmpty(ret))
                            {
                                return string.Empty;
                            }
                            return ret;
                        }
                        else if (xmlreader.Name.Equals("Insert"))
                        {
                            string ret = xmlreader.GetAttribute("ResourceName");
                            if (string.IsNullOrEmpty(ret))
                            {
                                return string.Empty;
                            }
                            return ret;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Evdania.IO.Logger.Log.Message(e.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// öffnet Konfigurationdatei
        /// </summary>
        /// <param name="dateiname">if custom name only</param>
        /// <param name="custom"></param>
        /// <param name="embedded"></param>
        /// <returns></returns>
        public static XmlDocument OpenXML(string dateiname, bool embedded, bool custom=false)
        {
            XmlReader xmlreader = null;
            // A missing embedded resource returns null, whereas a missing disk file throws
            // FileNotFoundException.
            if (embedded)
            {
                // The resource name is the namespace "Evdania.Viewer.Core.config." plus the file
                // name, so a file name with a folder will not match.
                Stream input = System.Reflection.Assembly.GetExecutingAssembly().
                    GetManifestResourceStream("Evdania.Viewer.Core.config." + dateiname);
                if (input != null)
                {
                    using (StreamReader streamreader = new StreamReader(input))
                    {
                        string strXml = streamreader.ReadToEnd();
                        string resourcename = ReadRequiredResourceName(strXml);
                        ResourceManager rm;
                        if (string.IsNullOrEmpty(resourcename))
                        {
                            // Without a ResourceName, the texts come from the default
                            // ConfigRessources.
                            rm = Viewer.Core.Properties.ConfigRessources.ResourceManager;
                        }
                        else
                        {
                            rm = new ResourceManager(resourcename, Assembly.GetExecutingAssembly());
                        }
                        // Display texts are replaced in the raw string before the XML is parsed.
                        strXml = HelperClassGeneral.ReplaceDisplayTexts(strXml, rm);

                        var settings = new XmlReaderSettings()
                        {
                            ConformanceLevel = ConformanceLevel.Auto,
                            IgnoreWhitespace = true,
                            IgnoreComments = true
                        };
                        // The reader wraps the in-memory string, so it stays usable after the
                        // stream is disposed at the end of the using block.
                        xmlreader = XmlReader.Create(new StringReader(strXml), settings);
                    }
                }
                else
                {
                    // Meist liegt das Problem dabei, dass der Name der Datei nicht korrekt ist.
                    // Bzw. die Datei muss als Embedded Resource eingebettet werden
                    // Um die Datei einzubetten, die Datei im Solution-Explorer anklicken und Build-Aktion->Eingebettete Ressource auswählen
                    return null;
                }
            }
            else
            {
                string os;
                if (custom)
                    {
                    // GetCustomFilename returns null when no custom file exists; File.Exists(null)
                    // is false, so that case ends in the FileNotFoundException below.
                    os = GetCustomFilename(dateiname);
                    }
                else
                    {
                    os = System.IO.Path.Combine(ConfigFile.PathConfigfiles, dateiname);
                    }
                if (File.Exists(os))
                {
                    // Datei lokal einlesen
                    using (StreamReader sr = new StreamReader(os, System.Text.Encoding.UTF8))
                    {
                        string strXml = sr.ReadToEnd();
                        string resourcename = ReadRequiredResourceName(strXml);
                        ResourceManager rm;
                        if (string.IsNullOrEmpty(resourcename))
                        {
                            rm = Viewer.Core.Properties.ConfigRessources.ResourceManager;
                        }
                        else
                        {
                            rm = new ResourceManager(resourcename, Assembly.GetExecutingAssembly());
                        }
                        strXml = HelperClassGeneral.ReplaceDisplayTexts(strXml, rm);

                        var settings = new XmlReaderSettings()
                        {
                            ConformanceLevel = ConformanceLevel.Auto,
                            IgnoreWhitespace = true,
                            IgnoreComments = true
                        };
                        xmlreader = XmlReader.Create(new StringReader(strXml), settings);
                    }
                }
                else
                {
                    FileNotFoundException e = new FileNotFoundException(String.Format(
                        Evdania.Viewer.Core.Properties.Resources.configNotFound, os), os);
                    throw e;
                }
            }

            // Datei interpretieren
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlreader);
            return doc;
        }

        /// <summary>
        /// Returns the filled modus, or null when loading fails. A missing file is logged by its
        /// message only, and other errors are logged with the exception. Without a database, only
        /// Config is set.
        /// </summary>
        public static ViewModus ReadConfig(DirectDatabase datenbank, ViewModus modus, string progname)
        {
            try
            {
                XmlDocument doc = ConfigFile.OpenXMLWithInclude(progname + ".view.config.xml");
                if (doc != null)
                {
                    // Konfigfile liegt vor - jetzt muss die Datei interpretiert werden
                    modus.Config = doc;
                    if (datenbank != null)
                    {
                        XmlNode nodeArchiv = doc.SelectSingleNode("/Viewdefinition/Archiv/Input");
                        if (nodeArchiv != null)
                        {
                            // selects sind hier auf datenbankebene wegen der Frage nach Tabellen und Ansichten
                            DbDataReader reader = datenbank.ReadSelect(nodeArchiv.InnerText);
                            while (reader.Read())
                            {
                                if (!reader.IsDBNull(0))
                                    modus.ArchivInput.Add(reader.GetString(0));
                            }
                            reader.Close();
                        }
                        nodeArchiv = doc.SelectSingleNode("/Viewdefinition/Archiv/Output");
                        if (nodeArchiv != null)
                        {
                            // selects sind hier auf datenbankebene wegen der Frage nach Tabellen und Ansichten
                            DbDataReader reader = datenbank.ReadSelect(nodeArchiv.InnerText);
                            while (reader.Read())
                            {
                                if (!reader.IsDBNull(0))
                                    modus.ArchivOutput.Add(reader.GetString(0));
                            }
                            reader.Close();
                        }

                        foreach (XmlNode node in doc.SelectNodes("/Viewdefinition/InvisibleKlasse"))
                        {
                            string klasse = null;
                            // A failing query, or one that returns null or an empty value, just
                            // skips that class.
                            try
                            {
                                klasse = datenbank.ReadSingleValue(node.InnerText)?.ToString();
                            }
                            catch
                            {
                            }

                            if (!string.IsNullOrEmpty(klasse))
                                modus.InvisibleKlassen.Add(klasse);
                        }

                        foreach (XmlNode node in doc.SelectNodes("/Viewdefinition/UnitReference"))
                        {
                            // Errors are logged per node, so one bad unit reference does not stop
                            // the others.
                            try
                            {
                                modus.AddUnitReference(node, datenbank);
                            }
                            catch (Exception e)
                            {
                                Evdania.IO.Logger.Log.Message(e);
                            }
                        }

                        modus.AddTooltips(doc, datenbank);
                    }
                    return modus;
                }

            }
            catch (FileNotFoundException fileNotFoundE)
            {
                Evdania.IO.Logger.Log.Message(fileNotFoundE.Message);
                // Ignoriert, daher neue Kofigdatei
            }
            catch (Exception e)
            {
                Evdania.IO.Logger.Log.Message(e);
            }

            return null;
        }
        #endregion
    }

    /// <summary>
    /// Name of a display profile, with a flag that marks the standard profile.
    /// </summary>
    public class DarstellungsprofilKennung
    {
        public string Name { get; set; }
        public bool IsStandardDarstellungsprofil { get; set; }
    }

    #pragma warning restore 1591
}
