/*
 * Builds a right-click menu for a map element from the info entries and diagram XML nodes that
 * CreateMenu stored on it earlier, and runs the chosen entry. Each clickable item carries one of
 * three private tag objects, and every click goes through Item_Click to ShowItem, which picks the
 * action by the tag's type. An info tag opens the database's info dialog. A diagram tag fills the
 * element name and an optional sub-entry name into the node's SQL and shows the result as a graph.
 * An "all" tag rebuilds the menu and runs every entry in turn.
 */
using HE_Viewer.MapElements;
using Evdania.Basestructures;
using Evdania.Viewer.Core.Properties;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO.Compression;
using System.Windows.Forms;
using Evdania.ProgramManagement;
using System.Data;
using System.Data.OleDb;


namespace Evdania.Viewer.Core.Gis
{
    ///<summary>
    ///Erzeugt die Kontextmenüs eines <see cref="MapElement"/> mit Info-Dialogen und Diagrammen und führt die gewählten Einträge aus.
    ///</summary>
    public class MapMenuHandler
    {
        /// <summary>
        /// MenuInfoTag
        /// </summary>
        private class MenuInfoTag
        {
            /// <summary>
            /// Element
            /// </summary>
            public MapElement Element;
            /// <summary>
            /// MenuInfoNode
            /// </summary>
            public MenuInfoNode MenuInfoNode;

        }

        /// <summary>
        /// MenuDiagramTag
        /// </summary>
        private class MenuDiagramTag
        {
            /// <summary>
            /// Element
            /// </summary>
            public MapElement Element;
            /// <summary>
            /// Diagram
            /// </summary>
            public XmlNode Diagram;
            /// <summary>
            /// InnerName
            /// </summary>
            public string InnerName;

        }

        /// <summary>
        /// MenuAllTag
        /// </summary>
        private class MenuAllTag
        {
            /// <summary>
            /// Element
            /// </summary>
            public MapElement Element;

        }

        /// <summary>
        /// Konstruiert aus einer List von Diagrammen (<see cref="XmlNode"/>) und einer Liste von <see cref="MenuInfoNode"/>s das benötigte Menü als <see cref="ContextMenuStrip"/>
        /// Dabei muss die aktuelle Datenbank von diesem Anzeigegrund unterstützt werden.
        /// </summary>
        /// <param name="element"><seealso cref="MapElement"/>Das MapElement für welches das Menü aufgebaut wird</param>
        /// <returns>Das Menu als <see cref="ContextMenuStrip"/></returns>
        public static ContextMenuStrip CreateContextMenu(MapElement element)
        {
            ContextMenuStrip cms = new ContextMenuStrip();

            // Entries with type number -1 apply to every element type; the others must match this
            // element's type. A null list leaves the menu without info entries.
            List<MenuInfoNode> infos = element.MenuInfoNodes?.FindAll(ent => ent.ElementtypNummer == -1 || ent.ElementtypNummer == element.ElementTypNummer);

            if (infos != null)
            {
                foreach (MenuInfoNode menuInfoNode in infos)
                {
                    // With the free viewer licence only the first entry of the whole menu is ever
                    // added. For example, 2 info nodes and 3 matching diagrams give 5 entries
                    // normally but just 1 in the free viewer, and then the "all" entry below is
                    // not added either.
                    if (!(cms.Items.Count > 0 && LizenzManager.Instance.IsViewerFree))
                    {
                        ToolStripMenuItem tsmi = new ToolStripMenuItem(menuInfoNode.GetDisplayName())
                        {
                            Tag = new MenuInfoTag() { Element = element, MenuInfoNode = menuInfoNode }
                        };

                        tsmi.Click += Item_Click;
                        cms.Items.Add(tsmi);
                    }
                }
            }

            if (element.Diagramme != null && element.Diagramme != null)
            {
                foreach (var node in element.Diagramme)
                {

                    // Only diagrams that HelperClass accepts for this element type and the current
                    // database mode are offered.
                    if (HelperClass.CheckDiagramPassend(node, element.ElementTypNummer, ViewerManager.Manager.AktuelleDatenbank.CurrentMode))
                    {
                        if (!(cms.Items.Count > 0 && LizenzManager.Instance.IsViewerFree))
                        {
                            ToolStripMenuItem tsmi = new ToolStripMenuItem(node.SelectSingleNode("@DisplayName").Value);
                            // A Variable node with Nummer 2 turns the diagram into a submenu. The
                            // parent item gets no tag and no click handler, so only its
                            // sub-entries do anything.
                            XmlNode selectVariable = node.SelectSingleNode("Variable[@Nummer=2]");
                            if (selectVariable != null)
                            {
                                string selectText = selectVariable.SelectSingleNode("Select").InnerText;
                                // Each row of the variable's Select query becomes one sub-entry.
                                // Its first column, read as a string, is both the label and the @2
                                // value used later.
                                var reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(selectText);
                                while (reader.Read())
                                {

                                    ToolStripMenuItem item = new ToolStripMenuItem(reader.GetString(0));
                                    item.Tag = new MenuDiagramTag() { Diagram = node, Element = element, InnerName = item.Text };
                                    item.Click += new EventHandler(Item_Click);
                                    tsmi.DropDownItems.Add(item);
                                }
                                reader.Close();
                            }
                            else
                            {
                                // A diagram without a variable is clickable itself, and InnerName
                                // stays null so @2 is never replaced.
                                tsmi.Click += Item_Click;
                                tsmi.Tag = new MenuDiagramTag() { Diagram = node, Element = element, InnerName = null };
                            }
                            cms.Items.Add(tsmi);
                        }
                    }
                }
            }

            // The "all" entry only appears when at least two entries exist, so that it would run
            // more than one action.
            if (cms.Items.Count > 1)
            {
                // This item has no tag and no sub-entries, so when the "all" action reaches it,
                // ShowItem finds no matching tag and does nothing.
                ToolStripMenuItem tsmi = new ToolStripMenuItem("-");
                cms.Items.Add(tsmi);
                tsmi = new ToolStripMenuItem(Resources.Alles);
                tsmi.Click += Item_Click;
                tsmi.Tag = new MenuAllTag() { Element = element };
                cms.Items.Add(tsmi);
            }
            return cms;
        }

        /// <summary>
        /// CreateMenu
        /// </summary>
        /// <param name="element"><see cref="MapElement"/></param>
        /// <param name="diagramme">Eine Liste von <see cref="XmlNode"/></param>
        /// <param name="infos">Eine Liste von <see cref="MenuInfoNode"/></param>
        public static void CreateMenu(MapElement element, List<XmlNode> diagramme, List<MenuInfoNode> infos)
        {
            // CreateContextMenu reads these two lists from the element, so this must run first.
            // Until then, the element's menu holds only what its existing lists provide.
            element.Diagramme = diagramme;
            element.MenuInfoNodes = infos;
        }

        /// <summary>
        /// Führt die Aktion aus
        /// </summary>
        /// <param name="item"></param>
        private static void ShowItem(ToolStripMenuItem item)
        {
            object nodes = item.Tag;

            if (nodes is MenuAllTag)
            {
                // Building a fresh menu runs the variable Select queries again, so the sub-entries
                // reflect the database's current state.
                ContextMenuStrip menu = CreateContextMenu((nodes as MenuAllTag).Element);
                if (menu != null)
                {
                    // Items with sub-entries run each sub-entry; other items run directly. Entries
                    // tagged as "all" are skipped, so the method does not call itself again for
                    // the same action.
                    foreach (ToolStripMenuItem item1 in menu.Items)
                    {
                        if (item1.DropDownItems.Count > 0)
                        {
                            foreach (ToolStripMenuItem item2 in item1.DropDownItems)
                            {
                                if (!(item2.Tag is MenuAllTag))
                                {
                                    ShowItem(item2);
                                }
                            }
                        }
                        else if (!(item1.Tag is MenuAllTag))
                        {
                            ShowItem(item1);
                        }
                    }
                }
            }

            // The tag checks are separate ifs, but every tag object is exactly one of the three
            // types, so only one branch runs per item.
            if (nodes is MenuInfoTag)
            {
                var menuInfoTag = nodes as MenuInfoTag;
                ViewerManager.Manager.AktuelleDatenbank.ShowInfoDialog(menuInfoTag.Element.Name, menuInfoTag.MenuInfoNode.Node);
            }

            if (nodes is MenuDiagramTag)
            {
                MenuDiagramTag diagramTag = nodes as MenuDiagramTag;
                XmlNode node = diagramTag.Diagram;

                string sql = node.SelectSingleNode("SQL").InnerText;
                string objekt = "";
                // Single quotes are doubled before insertion, so an element named A'B is written
                // into the SQL as A''B.
                objekt = diagramTag.Element.Name.Replace("'", "''");

                // Placeholders are replaced as plain text. @1 always becomes the element name, and
                // @2 becomes the sub-entry name only when one exists.
                sql = sql.Replace("@1", objekt);
                if (!string.IsNullOrEmpty(diagramTag.InnerName))
                {
                    sql = sql.Replace("@2", diagramTag.InnerName.Replace("'", "''"));

                }

                // The wait cursor covers both queries and is reset before any message or graph is
                // shown.
                ViewerManager.Manager.Cursor = Cursors.WaitCursor;

                // The first query's table always goes first in the list passed to the graph, and
                // it alone decides below whether anything is shown.
                var dt = ViewerManager.Manager.AktuelleDatenbank.DB.GetDataTableWithDateTime(sql);
                List<DataTable> dts = new List<DataTable>();
                dts.Add(dt);
                try
                {
                    // The optional SQL2 node uses the same placeholder rules. Its table is
                    // appended only when it has rows, and any exception while loading it is
                    // ignored, so the graph is still built from the first table alone.
                    if (node.SelectSingleNode("SQL2") != null)
                    {
                        string sql2 = node.SelectSingleNode("SQL2").InnerText;
                        sql2 = sql2.Replace("@1", objekt);
                        if (!string.IsNullOrEmpty(diagramTag.InnerName))
                        {
                            sql2 = sql2.Replace("@2", diagramTag.InnerName.Replace("'", "''"));

                        }

                        var dt2 = new DataTable();
                        dt2.Load(ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql2));
                        if (dt2 != null && dt2.Rows.Count > 0)
                        {
                            dts.Add(dt2);
                        }
                    }
                }
                catch { }

                ViewerManager.Manager.Cursor = Cursors.Default;
                // An empty first result shows the "no data" message titled with the menu item's
                // text, even if SQL2 returned rows.
                if (dt.Rows.Count > 0)
                {

                    try
                    {
                        // The graph receives every collected table together with the diagram node,
                        // the element's name and type number, and the current database. The menu
                        // item's text is passed as well.
                        var diagramForm1 = new UcShowGraph(dts, diagramTag.Element.Name, item.Text, ViewerManager.Manager.AktuelleDatenbank.Basename, ViewerManager.Manager.IsGLmitKonstanten,
                            node, diagramTag.Element.ElementTypNummer, ViewerManager.Manager.AktuelleDatenbank);
                        // PlaceUserControl runs before SetCaption. An InvalidOperationException
                        // from building or placing the graph is shown as a message titled with the
                        // item's text instead of being passed on.
                        diagramForm1.PlaceUserControl();
                        diagramForm1.SetCaption();

                    }
                    catch (InvalidOperationException e)
                    {
                        MessageBox.Show(e.Message, item.Text);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.KeineDaten, item.Text);
                }

            }
        }

        /// <summary>
        /// Item_Click
        /// </summary>
        /// <param name="sender">Das ausgelöste <see cref="ToolStripMenuItem"/></param>
        /// <param name="e">Die zugehörigen <see cref="EventArgs"/></param>
        static void Item_Click(object sender, EventArgs e)
        {
            // Every clickable item in the menu is a ToolStripMenuItem whose tag tells ShowItem
            // which action to run.
            ShowItem(sender as ToolStripMenuItem);
        }

    }
}
