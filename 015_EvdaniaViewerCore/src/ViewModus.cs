using System.Collections.Generic;
using System.Xml;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// How a result database is shown: the program that wrote it and its view definition (the
    /// Viewdefinition XML with its tables, diagrams and units).
    /// </summary>
    public class ViewModus
    {
        public ViewModus(string programmname, XmlDocument config)
        {
            Programmname = programmname;
            Config = config;
        }

        /// <summary>Name of the program that wrote the database, e.g. "EXTRAN".</summary>
        public string Programmname { get; set; }

        public XmlDocument Config { get; set; }

        /// <summary>All curve (diagram) definitions of the view.</summary>
        public XmlNodeList XmlGanglinien
        {
            get { return Config.SelectNodes("/Viewdefinition//Diagramm"); }
        }

        /// <summary>The unit of a quantity (Viewdefinition/Einheit[@Name] with its text); null when unknown.</summary>
        public UnitReference GetUnitReference(string name)
        {
            XmlNode node = Config?.SelectSingleNode(string.Format("/Viewdefinition/Einheit[@Name=\"{0}\"]", name));
            return node == null ? null : new UnitReference(name, node.InnerText);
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
