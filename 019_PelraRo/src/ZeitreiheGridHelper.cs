/*
 * Shows a time series of timestamp and nullable-value pairs in a DataGridView and moves it to and
 * from the clipboard as tab-separated text. A ZeitreiheGridHelper is bound to one grid.
 * SetDatasource must run before the instance methods, since they use the stored list, and
 * SetTableStyle expects the two columns the binding creates. Clipboard import clears the list,
 * then adds each line that passes parsing and the list's own Test, and collects one message per
 * rejected line; PelraRoBindingList supplies an interval-based Test. Export writes the same
 * two-column layout, so an exported list can be pasted back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Evdania.Basestructures;

namespace PelraRo
{
    //Deklaration und Implementierung eines BindingList-Ableitung für Zeitreihen
    //realisiert das Prüfen auf Wiederholung des Stundenintervalls
    public class PelraRoBindingList : ZeitreiheBindingList
    {
        /// <summary>
        /// Keeps the interval for Test and TestFaildMessage; the series itself goes to the base
        /// list.
        /// </summary>
        public PelraRoBindingList(Evdania.Extran.Data.DataObjects.ZeitreiheDO regenreihe, int iIntervall) :
            base(regenreihe)
        {
            m_Intervall = iIntervall;
        }

        public override bool Test(DateTime dt)
        {
            // Whether a timestamp is accepted is decided entirely by Helper.CheckRegenbegin with
            // the interval given at construction.
            return Helper.CheckRegenbegin(dt, this.m_Intervall);
        }

        public override string TestFaildMessage(DateTime time)
        {
            // InsertFromClipboard uses this as the error line for a timestamp that Test rejected.
            return string.Format(Properties.Resource.InsertIntervallbreite, time, m_Intervall);
        }
    } //class

    //Hilfsfknktionen für die GridAnzeige, Clipboardimport und -export sowie Del-Key-Handling
    public class ZeitreiheGridHelper
    {
        private DataGridView m_Grid;
        /// <summary>
        /// Stays null until SetDatasource is called; DeleteSelectedRows and the instance
        /// InsertFromClipboard both use it.
        /// </summary>
        private ZeitreiheBindingList m_Liste;

        public ZeitreiheGridHelper(DataGridView grid)
        {
            m_Grid = grid;
        }
        public void SetDatasource(ZeitreiheBindingList liste)
        {
            m_Liste = liste;
            // Grid and helper share the same list object, so removals through m_Liste show up in
            // the grid.
            m_Grid.DataSource = liste;
        }

        //Löschen der selektierten Zeitreihenzeilen aus der Datenquelle
        public void DeleteSelectedRows()
        {
            if (m_Grid.SelectedRows.Count > 0)
            {
                // Collects the bound items rather than row indexes, so the removal does not depend
                // on indexes shifting as rows disappear.
                HashSet<EvdaniaKeyValuePair<DateTime, double?>> Liste = new HashSet<EvdaniaKeyValuePair<DateTime, double?>>();
                int idxFirst = -1;
                foreach (DataGridViewRow drow in m_Grid.SelectedRows)
                {
                    Liste.Add(drow.DataBoundItem as EvdaniaKeyValuePair<DateTime, double?>);
                    // Remembers the index of the first row met in SelectedRows, which is used
                    // afterwards to move the selection.
                    if (idxFirst < 0)
                    {
                        idxFirst = drow.Index;
                    }
                }

                // Removes all collected items in one call.
                m_Liste.RemoveValues(Liste);

                foreach (DataGridViewRow drow in m_Grid.SelectedRows)
                {
                    drow.Selected = false;
                }
                // Selects the row above the first removed one. For example, idxFirst 3 with 5
                // entries left selects row 2; when idxFirst is 0, nothing is selected.
                if (Liste.Count > 0 && m_Liste.Count >= idxFirst && m_Liste.Count > 0 && idxFirst > 0)
                {
                    m_Grid.Rows[idxFirst-1].Selected = true;
                }
            }
        }

        //Formatierung der Tabelle und Einstellung des Editierens
        public void SetTableStyle(string headerZeitpunkt, string headerWert, bool allowEdit = false)
        {
             // wird angezeigt, wenn kein Wert in der Tabelle vorhanden ist
            m_Grid.DefaultCellStyle.NullValue = "leer";

            // Column 0 holds the timestamp, shown with the general short-time date format; column
            // 1 holds the value, shown with number format.
            m_Grid.Columns[0].DefaultCellStyle.Format = "g";
            m_Grid.Columns[1].DefaultCellStyle.Format = "n";

            m_Grid.Columns[0].ReadOnly = !allowEdit;
            // The value column stays editable even when allowEdit is false; only the timestamp
            // column and adding rows depend on the flag.
            m_Grid.Columns[1].ReadOnly = false;

            m_Grid.Columns[0].HeaderText = headerZeitpunkt;
            m_Grid.Columns[1].HeaderText = headerWert;

            m_Grid.Columns[1].Width = 80;
            m_Grid.AllowUserToAddRows = allowEdit;
            // Overrides the grid-wide "leer" placeholder for empty values in the value column.
            m_Grid.Columns[1].DefaultCellStyle.NullValue = "A";

        }

        //Hilfsmethode: Importieren von Clipboardelementen und überprüfen von Wertebereichen  
        public static string InsertFromClipboard(ZeitreiheBindingList list, bool negativZulaessig)
        {
            StringBuilder sbError = new StringBuilder();
            using (StringReader srdClipboard = new StringReader(Clipboard.GetText()))
            {
                //Mit "using" wird dafür gesorgt, dass der StringReader automatisch
                //freigegeben wird. "using" ist gleichbedeutend mit:
                //StringReader srdClipboard = new StringReader(Clipboard.GetText());
                //try { ... } finally { srdClipboard.Dispose(); }

                string strLine = srdClipboard.ReadLine();

                // loeschen alter eintraege sonst Fehler bei neuem
                // hinzufuegen vorhandener Eintraege einen Stundenintervall weiter

                list.Clear();
                // The list is cleared before BeginImport, so a paste replaces the whole series and
                // an empty clipboard leaves it empty; EndImport closes the import after the loop.
                list.BeginImport();

                while (strLine != null)
                {
                    // Expects tab-separated lines with the timestamp first and the value second;
                    // further columns are ignored.
                    string[] inhalt = strLine.Split('\t');
                    if (inhalt.Length >= 2)
                    {
                        DateTime tZustellung;
                        // Parsing uses the current culture, so a line whose first field is not a
                        // date, such as an exported header line, is reported and skipped.
                        if (DateTime.TryParse(inhalt[0], out tZustellung))
                        {
                            // Each row is checked against the list's own rule. For
                            // PelraRoBindingList this is the interval check with the configured
                            // interval; rows that fail are reported and skipped.
                            if (list.Test(tZustellung))
                            { // Test ob schon in Liste oder nicht im vorgegebenem Intervall
                                // double.MaxValue marks "no value": it survives when the second
                                // field is empty, and the entry is then added with null.
                                double value = double.MaxValue;
                                if (string.IsNullOrEmpty(inhalt[1]) || double.TryParse(inhalt[1], out value))
                                {
                                    // A negative value without permission only adds a message; the
                                    // row is still added below.
                                    if (value < 0.0 && !negativZulaessig)
                                    {
                                        sbError.AppendLine(string.Format(Properties.Resource.InsertNegativ, tZustellung, value));
                                    }

                                    // Example: a field "5" gives 5.0 and is added as a value,
                                    // while an empty field keeps MaxValue and gives a null entry.
                                    if (value < double.MaxValue)
                                    {
                                        list.AddNew(tZustellung, value);
                                    }
                                    else
                                    {
                                        list.AddNew(tZustellung, null);
                                    }
                                }
                                else
                                {
                                    sbError.AppendLine(string.Format(Properties.Resource.InsertZahlenformat, inhalt[1]));
                                }
                            }
                            else
                            {
                                sbError.AppendLine(list.TestFaildMessage(tZustellung));
                            }
                        }
                        else
                        {
                            sbError.AppendLine(string.Format(Properties.Resource.InsertZahlenformat, inhalt[0]));
                        }
                    }
                    else
                    {
                        sbError.AppendLine(string.Format(Properties.Resource.Insert2Spalten, strLine));
                    }
                    strLine = srdClipboard.ReadLine();
                }

                list.EndImport();
            }

            // An empty string means every line was imported without a message.
            return sbError.ToString();
        }

        //Inhalt der Liste in die Zwischenablage kopieren
        public static void SaveToClipboard(ZeitreiheBindingList list, string C1, string C2)
        {
            StringBuilder sbCopyBoard = new StringBuilder();
            // A header line is written only when at least one caption is non-empty.
            if (!string.IsNullOrEmpty(C1) || !string.IsNullOrEmpty(C2))
            {
                sbCopyBoard.AppendLine(C1 + "\t" + C2);
            }
            foreach (EvdaniaKeyValuePair<DateTime, double?> kvp in list)
            {
                if (kvp.Value != null)
                {
                    sbCopyBoard.AppendLine(string.Format("{0}\t{1}", kvp.Key, kvp.Value.Value));
                }
                else
                {
                    // A missing value becomes a timestamp followed by a bare tab, which
                    // InsertFromClipboard reads back as an empty field and so as null.
                    sbCopyBoard.AppendLine(string.Format("{0}\t", kvp.Key));
                }
            }
            Clipboard.SetText(sbCopyBoard.ToString());
        }

        public string InsertFromClipboard( bool negativZulaessig)
        {
            // Imports into the list set by SetDatasource.
            return InsertFromClipboard(this.m_Liste, negativZulaessig);
        }
    } //class
}  //namespace
