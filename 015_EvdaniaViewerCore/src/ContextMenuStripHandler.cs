/*
 * Base for context menus that offer diagrams for one network element. addCommonMenuItems adds one
 * entry per matching diagram node in m_DiagrammListe and stores the diagram's list index in the
 * item's Tag; when the menu then holds more than one item, it also adds an "all" entry. A click
 * goes to contextMenuItem_Click, which dispatches by Tag to ShowItem. ShowItem puts the element
 * name into the diagram SQL, loads one or two tables and opens a UcShowGraph. These methods rely
 * on cm, m_Name, m_ElementtypNummer and m_Datenbank being set beforehand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml;
using Evdania.Gui.Controls;
using Evdania.ProgramManagement;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
#pragma warning disable 1591

    internal abstract class ContextMenuStripHandler
    {
        #region Eigenschaften

        public List<XmlNode> m_DiagrammListe;

        protected string m_Name;
        protected int m_ElementtypNummer;
        protected ContextMenuStrip cm;
        protected DatenbankManager m_Datenbank;

        /// <summary>
        /// A Tag is either a non-negative index into m_DiagrammListe or one of these flags.
        /// Negative flags are never used as indexes, and ShowItem skips values from ElementInfo
        /// upward.
        /// </summary>
        protected enum EMenuItemTagFlag
        {
            /// <summary>
            /// Standard-Tag-Wert. Bedeutet, dass der MenuItem auf seine Standard-Logik festgelegt ist
            /// </summary>
            ElementInfo = 1000,

            /// <summary>
            /// MenuItem repräsentiert den alles-MenuItem-Eintrag
            /// </summary>
            ZeigeAlles = -2,

            /// <summary>
            /// MenuItem repräsentiert einen Separator
            /// </summary>
            SeparatorMenuItem = -3,

            /// <summary>
            /// MenuItem soll den SQL-Platzhalter @2 ersetzen
            /// </summary>
            VariableNummer2 = -4,

            /// <summary>
            /// MenuItem soll eine Zoom-To-Funktion im Netzansichtsfenster auslösen
            /// </summary>
            ZoomToInNetzansicht = -5

        }

        #endregion Eigenschaften

        #region Methoden

        /// <summary>
        /// i is the Tag for the first diagram and increases for every diagram, including skipped
        /// ones. This keeps a Tag equal to the diagram's position when i starts at 0: if D0 does
        /// not match and D1 has Variable 2, D1's submenu items get Tag 1. Nothing is added when cm
        /// is null or the program is InfoCapture.
        /// </summary>
        protected void addCommonMenuItems(int i)
        {
            if (cm == null || LizenzManager.ITWHPROGRAMM == EvdaniaProgram.InfoCapture)
            {
                return;
            }

            if (m_DiagrammListe != null)
            {
                foreach (XmlNode diagrammNode in m_DiagrammListe)
                {
                    if (!HelperClass.CheckDiagramPassend(diagrammNode, m_ElementtypNummer, m_Datenbank.CurrentMode))
                    {
                        i++;
                        continue;
                    }

                    ToolStripMenuItem mi = new ToolStripMenuItem(diagrammNode.SelectSingleNode("@DisplayName").Value);
                    XmlNode nodeVariable = diagrammNode.SelectSingleNode("Variable[@Nummer=2]");
                    if (nodeVariable != null)
                    {
                        // Submenu füllen
                        string sql = nodeVariable.SelectSingleNode("Select").InnerText;
                        DbDataReader reader = m_Datenbank.DB.ReadSelect(sql);
                        while (reader.Read())
                        {
                            ToolStripMenuItem item = new ToolStripMenuItem(reader.GetString(0));
                            item.Tag = i;
                            // The parent carries the flag so that ShowItem knows to substitute the
                            // item text for @2; each submenu item keeps the diagram index.
                            mi.Tag = EMenuItemTagFlag.VariableNummer2;
                            item.Click += new System.EventHandler(contextMenuItem_Click);
                            mi.DropDown.Items.Add(item);
                        }
                        i++;
                        reader.Close();
                    }
                    else
                    {
                        mi.Click += new System.EventHandler(contextMenuItem_Click);
                        mi.Tag = i++;
                    }

                    cm.Items.Add(mi);
                }
            }

            // Counts every item in cm, including any that were added before this call.
            if (cm.Items.Count > 1)
            {
                // nur einen Eintrag = Einzeldiagramm, sonst weitere Einträge
                ToolStripMenuItem mi = new ToolStripMenuItem("-");
                mi.Tag = EMenuItemTagFlag.SeparatorMenuItem;
                cm.Items.Add(mi);
                mi = new ToolStripMenuItem(Viewer.Core.Properties.Resources.Alles);
                mi.Click += new System.EventHandler(contextMenuItem_Click);
                mi.Tag = EMenuItemTagFlag.ZeigeAlles;
                cm.Items.Add(mi);
            }
        }

        /// <summary>
        /// Ignores null tags and negative flags, so "all" skips the separator and any submenu
        /// parent. As a result, the items of a variable submenu are not shown through "all".
        /// </summary>
        private void ShowItem(ToolStripMenuItem item)
        {
            if (item.Tag != null && (int)item.Tag >= 0)
                ShowItem(item, (int)item.Tag);
        }
        protected virtual void ShowItem(ToolStripMenuItem item, int tag)
        {
            if (tag >= (int)EMenuItemTagFlag.ElementInfo) return;

            XmlNode node = m_DiagrammListe[tag];
            string sql = node.SelectSingleNode("SQL").InnerText;
            string name = "";

            // @1 and later @2 are replaced as text with single quotes doubled; they are not bound
            // as parameters.
            name = m_Name.Replace("'", "''");
            sql = sql.Replace("@1", name);

            ToolStripMenuItem parentMenuItem = item.OwnerItem as ToolStripMenuItem;

            if (parentMenuItem != null && parentMenuItem.Tag != null 
                && Enum.TryParse(parentMenuItem.Tag.ToString(), out EMenuItemTagFlag eMenuItemTagFlag) 
                && eMenuItemTagFlag == EMenuItemTagFlag.VariableNummer2)
            {
                // auch das zweite Tag-Argument ersetzen (z.B. Wichtung)
                sql = sql.Replace("@2", item.Text.Replace("'", "''"));
            }

            ViewerManager.Manager.Cursor = Cursors.WaitCursor;

            DataTable tab = m_Datenbank.DB.GetDataTableWithDateTime(sql);

            List<DataTable> tables = new List<DataTable>();
            tables.Add(tab);

            try
            {
                // The optional SQL2 table is added only when it has rows. Any error while loading
                // it is swallowed, so the graph still shows the first table.
                if (node.SelectSingleNode("SQL2") != null)
                {
                    string sql2 = node.SelectSingleNode("SQL2").InnerText;
                    sql2 = sql2.Replace("@1", name);

                    ToolStripMenuItem parOwner = item.OwnerItem as ToolStripMenuItem;

                    if (parOwner != null && parOwner.Tag != null
                        && Enum.TryParse(parOwner.Tag.ToString(), out EMenuItemTagFlag eFlag)
                        && eFlag == EMenuItemTagFlag.VariableNummer2)
                    {
                        // auch das zweite Tag-Argument ersetzen (z.B. Wichtung)
                        sql2 = sql2.Replace("@2", item.Text.Replace("'", "''"));
                    }

                    DataTable tab2 = new DataTable();
                    tab2.Load(m_Datenbank.DB.ReadSelect(sql2));
                    if (tab2 != null && tab2.Rows.Count > 0)
                        tables.Add(tab2);
                }
            }
            catch { }

            ViewerManager.Manager.Cursor = Cursors.Default;

            // The graph opens only when the first table has rows; otherwise a no-data message is
            // shown.
            if (tab.Rows.Count > 0)
            {
                try
                {
                    UcShowGraph g = new UcShowGraph(tables, m_Name, item.Text,
                        m_Datenbank.Basename, ViewerManager.Manager.IsGLmitKonstanten,
                        node, m_ElementtypNummer, m_Datenbank);
                    g.PlaceUserControl();
                    g.SetCaption();
                }
                catch (InvalidOperationException ioe)
                {
                    MessageBox.Show(ioe.Message, item.Text);
                }
            }
            else
                MessageBox.Show(Viewer.Core.Properties.Resources.KeineDaten, item.Text);
        }

        public virtual void contextMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                // "All" runs ShowItem for each top-level item; when cm has no items, it uses the
                // items in the owner's dropdown instead.
                if ((int)item.Tag == (int)EMenuItemTagFlag.ZeigeAlles)
                {
                    // alle Items
                    if (cm.Items.Count > 0)
                    {
                        foreach (ToolStripMenuItem miShow in cm.Items)
                            ShowItem(miShow);
                    }
                    else
                    {
                        ToolStripMenuItem dropdown = (sender as ToolStripMenuItem)?.OwnerItem as ToolStripMenuItem;
                        if (dropdown != null && dropdown.DropDown.Items.Count > 0)
                        {
                            // Variablenliste, alle
                            foreach (ToolStripMenuItem miShow in dropdown.DropDown.Items)
                                ShowItem(miShow);
                        }
                    }
                }
                else
                    ShowItem(item, (int)item.Tag);
            }
        }

        #endregion Methoden
    }

#pragma warning restore 1591
}
