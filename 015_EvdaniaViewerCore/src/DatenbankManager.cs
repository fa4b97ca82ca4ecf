using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Evdania.Basestructures;
using Evdania.Extran.Database;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// One open result database: its file, the program mode it is shown in, the simulation period
    /// and the windows opened on it. Diagrams and info entries of nodes and links come from the view
    /// definition (Viewdefinition/Netzansicht/Knoten and .../Kanten, each with Diagramm and Info
    /// entries; an Info's Elementtyp attribute names its element type, none or -1 for all).
    /// </summary>
    public class DatenbankManager
    {
        #region Eigenschaften

        public DirectDatabase DB { get; private set; }

        public ViewModus CurrentMode { get; set; }

        /// <summary>Full path of the database file.</summary>
        public string Dateiname { get; private set; }

        /// <summary>File name without folder and extension, used in captions and legends.</summary>
        public string Basename { get; private set; }

        public DateTime Simulationsbeginn { get; set; }

        public DateTime Simulationsende { get; set; }

        /// <summary>Windows that show data of this database.</summary>
        public List<IUcManager> fensterListe = new List<IUcManager>();

        #endregion Eigenschaften

        public DatenbankManager(string dateiname, ViewModus modus)
        {
            DB = new DirectDatabase();
            DB.Open(dateiname);
            Dateiname = dateiname;
            Basename = Path.GetFileNameWithoutExtension(dateiname);
            CurrentMode = modus;
        }

        #region Methoden

        public List<XmlNode> GetListeAllerKnotenDiagramme()
        {
            return Nodes("/Viewdefinition/Netzansicht/Knoten/Diagramm");
        }

        public List<XmlNode> GetListeAllerKantenDiagramme()
        {
            return Nodes("/Viewdefinition/Netzansicht/Kanten/Diagramm");
        }

        public List<MenuInfoNode> GetListeAllerKnotenInfos()
        {
            return Infos("/Viewdefinition/Netzansicht/Knoten/Info");
        }

        public List<MenuInfoNode> GetListeAllerKantenInfos()
        {
            return Infos("/Viewdefinition/Netzansicht/Kanten/Info");
        }

        /// <summary>
        /// Shows the info of an element: the info entry's SQL with @1 replaced by the element name
        /// (single quotes doubled), as a table.
        /// </summary>
        public void ShowInfoDialog(string elementName, XmlNode infoNode)
        {
            string sql = infoNode.SelectSingleNode("SQL").InnerText.Replace("@1", elementName.Replace("'", "''"));
            DataTable table = DB.GetDataTableWithDateTime(sql);
            XmlNode displayName = infoNode.SelectSingleNode("@DisplayName");
            using (FrmShowTable frm = new FrmShowTable(table, elementName + (displayName != null ? " - " + displayName.Value : ""), ""))
            {
                frm.ShowDialog(ViewerManager.Manager.MainForm);
            }
        }

        private List<XmlNode> Nodes(string xpath)
        {
            List<XmlNode> nodes = new List<XmlNode>();
            if (CurrentMode?.Config != null)
            {
                foreach (XmlNode node in CurrentMode.Config.SelectNodes(xpath))
                    nodes.Add(node);
            }
            return nodes;
        }

        private List<MenuInfoNode> Infos(string xpath)
        {
            List<MenuInfoNode> infos = new List<MenuInfoNode>();
            foreach (XmlNode node in Nodes(xpath))
            {
                XmlAttribute typ = node.Attributes["Elementtyp"];
                infos.Add(new MenuInfoNode(node, typ == null ? -1 : int.Parse(typ.Value)));
            }
            return infos;
        }

        #endregion Methoden
    }
}
