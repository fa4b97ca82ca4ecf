using System.Collections.Generic;
using System.Xml;
using Evdania.Extran.Database;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// How a result database is shown: the program that wrote it and its view definition (the
    /// Viewdefinition XML with its tables, diagrams and units), with what ConfigFile.ReadConfig
    /// took from the database: archive tables, hidden classes, units and tooltips.
    /// </summary>
    public class ViewModus
    {
        private readonly Dictionary<string, UnitReference> unitReferences = new Dictionary<string, UnitReference>();

        public ViewModus(string programmname, XmlDocument config)
        {
            Programmname = programmname;
            Config = config;
        }

        /// <summary>Name of the program that wrote the database, e.g. "EXTRAN".</summary>
        public string Programmname { get; set; }

        public XmlDocument Config { get; set; }

        /// <summary>Tables and views that hold the input data kept in the archive.</summary>
        public List<string> ArchivInput { get; } = new List<string>();

        /// <summary>Tables and views that hold the results kept in the archive.</summary>
        public List<string> ArchivOutput { get; } = new List<string>();

        /// <summary>Element classes the viewer hides.</summary>
        public List<string> InvisibleKlassen { get; } = new List<string>();

        /// <summary>Tooltip texts by table name.</summary>
        public Dictionary<string, string> Tooltips { get; } = new Dictionary<string, string>();

        /// <summary>All curve (diagram) definitions of the view.</summary>
        public XmlNodeList XmlGanglinien
        {
            get { return Config.SelectNodes("/Viewdefinition//Diagramm"); }
        }

        /// <summary>
        /// Takes a unit from a UnitReference entry: attribute Name, and the unit text either read
        /// with the query in attribute Select or given as the entry's text.
        /// </summary>
        public void AddUnitReference(XmlNode node, DirectDatabase datenbank)
        {
            string name = node.Attributes["Name"].Value;
            unitReferences[name] = new UnitReference(name, Text(node, datenbank));
        }

        /// <summary>Takes every Tooltip entry (attribute Tabelle; text or Select query) of the view definition.</summary>
        public void AddTooltips(XmlDocument doc, DirectDatabase datenbank)
        {
            foreach (XmlNode node in doc.SelectNodes("/Viewdefinition/Tooltip"))
            {
                XmlAttribute tabelle = node.Attributes["Tabelle"];
                if (tabelle != null)
                    Tooltips[tabelle.Value] = Text(node, datenbank);
            }
        }

        /// <summary>The unit of a quantity; null when the view knows none.</summary>
        public UnitReference GetUnitReference(string name)
        {
            UnitReference unit;
            return unitReferences.TryGetValue(name, out unit) ? unit : null;
        }

        private static string Text(XmlNode node, DirectDatabase datenbank)
        {
            XmlAttribute select = node.Attributes["Select"];
            if (select != null && datenbank != null)
                return datenbank.ReadSingleValue(select.Value)?.ToString();
            return node.InnerText;
        }
    }

    /// <summary>A quantity and the text of its unit.</summary>
    public class UnitReference
    {
        public UnitReference(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; private set; }

        public string Text { get; private set; }
    }
}
