/*
 * Steps a simulation time through the report interval between Simulationsbeginn and
 * Simulationsende and recolors the network for each time. The constructor builds parameterized
 * commands from the coloring nodes in AnimationEinstellungen and from the view config. It then
 * calls Reset, so the first coloring runs before the object is returned. Every time change (Step,
 * Reset, SetzeStep) ends in Einfaerben. Einfaerben queries node and edge values in a window of
 * ±delta around AktuellerZeitpunkt and maps them to colors through the range tables. It then
 * pushes the same time to the graph, longitudinal-section and bar windows. GetLaengsschnittData
 * reads section values with the same window, and the section launchers are handed this object.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Xml;
using Evdania.Viewer.Core;
using Extran.Database;
using Evdania.Basestructures;
using HEManagerInterface;
using System.Drawing;
using Evdania.Gui.Controls;
using Evdania.Coloring;

namespace Evdania.Viewer.Core
{
#pragma warning disable 1591

    public class Animation
    {
        /// <summary>
        /// Time currently shown; Step, Reset and SetzeStep set it, and each of them then recolors.
        /// </summary>
        public DateTime AktuellerZeitpunkt { get; set; }

        private DatenbankManager dbManager;

        private EinfaerbungAbfrage abfrageGespeicherteFarben;

        private DataTable tableKnoten;
        private DataTable tableKanten;

        private DbCommand commandKnoten;
        private DbCommand commandKanten;
        private DbCommand commandLaengsschnitt;

        /// <summary>
        /// Number of whole report steps between start and end, computed once in the constructor;
        /// for example, a 24-hour run with a 10-minute step gives 144.
        /// </summary>
        private int maxAnzahlSteps;

        /// <summary>
        /// Stays null when AnimationEinstellungen.Balken is null; otherwise it holds only those bar
        /// controls that reported elements.
        /// </summary>
        public List<UcShowBalken> BalkenAnimations;
        public int MaxAnzahlSteps => maxAnzahlSteps;
        /// <summary>
        /// Taken from the settings, but forced off in the constructor when no simulation start is
        /// set; these flags gate GanglinienSetzen, LaengsschnittSetzen and the branches of Close.
        /// </summary>
        private bool ganglinien;
        private bool laengsschnitte;
        /// <summary>
        /// Half-width of the query window around AktuellerZeitpunkt; the constructor replaces this
        /// 10-second default with a value derived from the report step.
        /// </summary>
        private TimeSpan delta = new TimeSpan(0, 0, 10);
        /// <summary>
        /// Half-length of the graph window; GanglinienSetzen shows twice this span.
        /// </summary>
        private TimeSpan ganglinienDauer;

        public class AnimationBalkenNoDataException : Exception
        {
            public AnimationBalkenNoDataException() { }
        }
        /// <summary>
        /// Returns the SQLAnimation child of the Laengsschnitt section, or null when the view
        /// config has no such section.
        /// </summary>
        public static XmlNode GetLaengsschnittAnimationXmlNode(DatenbankManager dbManager)
        {
            XmlNode laengsschnittNode = dbManager.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt");
            if (laengsschnittNode == null)
            {
                return null;
            }
            return laengsschnittNode.SelectSingleNode("SQLAnimation");
        }

        public Animation(DatenbankManager dbManager, AnimationEinstellungen einstellungen)
        {
            this.dbManager = dbManager;
            XmlNode nodeEinfaerbenKnoten = einstellungen.KnotenDefinition;
            XmlNode nodeEinfaerbenKanten = einstellungen.KantenDefinition;
            abfrageGespeicherteFarben = new ViewerEinfaerbungAbfrage(dbManager);

            tableKnoten = einstellungen.TableKnoten;
            tableKanten = einstellungen.TableKanten;

            // A command stays null when its definition or its Animation node is missing;
            // Einfaerben then skips that element type and passes a null map.
            this.commandKnoten = CreateCommand(nodeEinfaerbenKnoten);
            this.commandKanten = CreateCommand(nodeEinfaerbenKanten);

            // die Zeitdifferenz auf 95% des halben Timesteps setzen,   (default: delta=10 Sekunden)
            double ticks = dbManager.Berichtszeitschritt.TotalMinutes / 2;
            // Keeping the window below half a step lets only one report time fall inside it. With
            // a 10-minute step, delta is 4.75 minutes, so the window t±4.75 excludes the
            // neighbours at t±10.
            this.delta = TimeSpan.FromMinutes(ticks * 0.95);

            TimeSpan tsWertebereich = this.dbManager.Simulationsende - this.dbManager.Simulationsbeginn;
            // Integer division drops a partial last step: a 25-minute range with a 10-minute step
            // gives 2. A zero step yields 1, which avoids dividing by zero.
            long anzahlSchritte = dbManager.Berichtszeitschritt.Ticks > 0 ? tsWertebereich.Ticks / dbManager.Berichtszeitschritt.Ticks : 1;

            this.maxAnzahlSteps = (int)anzahlSchritte;
            AktuellerZeitpunkt = dbManager.Simulationsbeginn;

            // prüfen ob Ganglinien animiert werden sollen
            ganglinien = einstellungen.AnimateGanglinien;
            // prüfen ob Längsschnitte animiert werden sollen
            laengsschnitte = einstellungen.AnimateLaengsschnitt;


            // Year 1 is what an unset DateTime holds, so a missing simulation start turns off
            // graph and section animation.
            if (this.AktuellerZeitpunkt.Year == 1)
            {
                // Eine Zeitspanne ist nicht definiert (Berechnung nicht aus Ergebnisdatenbank Kplus ImportExport)
                ganglinien = false;
                laengsschnitte = false;
            }
            // Dauer der Ganglinie
            ganglinienDauer = einstellungen.GanglinieDauer;

            // Abfrage für Einfärbedefinition vorbereiten
            if (this.laengsschnitte)
            {
                XmlNode nodeLaengsschnitt = Animation.GetLaengsschnittAnimationXmlNode(dbManager);
                if (null != nodeLaengsschnitt)
                {
                    string sql = nodeLaengsschnitt.InnerText;

                    // The section command gets @1 and @2 from CreateSimpleCommand and then @3 for
                    // the edge name, matching the indexes 0 to 2 that GetLaengsschnittData sets.
                    commandLaengsschnitt = CreateSimpleCommand(sql);

                    DbParameter parameterKante = commandLaengsschnitt.CreateParameter();
                    parameterKante.ParameterName = "@3";
                    parameterKante.DbType = DbType.String;
                    commandLaengsschnitt.Parameters.Add(parameterKante);
                }
            }

            // Balken
            if (einstellungen.Balken != null)
            {
                BalkenAnimations = new List<UcShowBalken>();
                foreach (string s in einstellungen.Balken)
                {
                    // Bars are looked up by DisplayName, which is the value GetBalkenliste
                    // returns.
                    XmlNode nodeBalken = dbManager.CurrentMode.Config.SelectSingleNode($"/Viewdefinition/Balken[@DisplayName=\"{s}\"]");
                    if (nodeBalken != null)
                    {
                        string sql = nodeBalken.SelectSingleNode("SQLAnimation").InnerText;
                        DbCommand command = CreateSimpleCommand(sql);

                        UcShowBalken ucSB = new UcShowBalken(s, nodeBalken, command, dbManager);
                        // Controls without elements are neither placed nor kept in
                        // BalkenAnimations.
                        if (ucSB.HasElems)
                        {
                            ucSB.PlaceUserControl();
                            BalkenAnimations.Add(ucSB);
                        }

                    }
                }
            }

            // Erste Einfärbung vornehmen
            this.Reset();
        }

        private DbCommand CreateSimpleCommand(string sql)
        {
            // Abfrage vorbereiten
            DbCommand command = dbManager.DB.NewCommand(sql);
            DbParameter parameterZeit = command.CreateParameter();
            parameterZeit.ParameterName = "@1";
            parameterZeit.DbType = DbType.DateTime;
            command.Parameters.Add(parameterZeit);
            parameterZeit = command.CreateParameter();
            parameterZeit.ParameterName = "@2";
            parameterZeit.DbType = DbType.DateTime;
            command.Parameters.Add(parameterZeit);
            return command;
        }

        private DbCommand CreateCommand(XmlNode nodeEinfaerben)
        {
            if (nodeEinfaerben == null)
                return null;
            XmlNode nodeAnimation = nodeEinfaerben.SelectSingleNode("Animation");
            if (nodeAnimation != null)
            {
                // The SQL comes from the first child of the Animation node, not from the Animation
                // node itself.
                string sql = nodeAnimation.FirstChild.InnerText;

                return CreateSimpleCommand(sql);
            }

            return null;
        }

        /// <summary>
        /// The check runs before adding, so the last time can pass the end. With begin 0:00, end
        /// 0:25 and a 10-minute step, calls give 0:10, 0:20 and 0:30, then return false.
        /// </summary>
        public bool Step()
        {
            if (this.AktuellerZeitpunkt < dbManager.Simulationsende)
            {
                this.AktuellerZeitpunkt = this.AktuellerZeitpunkt + dbManager.Berichtszeitschritt;
                this.Einfaerben();
                return true;
            }

            return false;
        }

        public void Reset()
        {
            this.AktuellerZeitpunkt = dbManager.Simulationsbeginn;
            this.Einfaerben();
        }

        /// <summary>
        /// Builds color maps for nodes and edges at the current time and applies them. It then
        /// updates the graph, section and bar windows in that order.
        /// </summary>
        public void Einfaerben()
        {
            Dictionary<string, EvdaniaColor> dicKnoten = null;
            Dictionary<string, EvdaniaColor> dicKanten = null;
            if (commandKnoten != null)
            {
                dicKnoten = new Dictionary<string, EvdaniaColor>();
                // Binds the window start and end to @1 and @2.
                commandKnoten.Parameters[0].Value = this.AktuellerZeitpunkt - this.delta;
                commandKnoten.Parameters[1].Value = this.AktuellerZeitpunkt + this.delta;

                DbDataReader dbReaderKnoten = dbManager.DB.ReadSelect(commandKnoten);
                while (dbReaderKnoten.Read())
                {
                    string knoten = dbReaderKnoten.GetString(0);

                    // A node whose value is null is left out of the map.
                    if (!dbReaderKnoten.IsDBNull(1))
                    {
                        double wert = dbReaderKnoten.GetDouble(1);

                        // Ranges are open below and closed above, and the first matching row wins
                        // because later matches are skipped. With rows (0,1] and (1,2], the value
                        // 1.0 takes the first row's color and the value 0 matches no row.
                        foreach (DataRow row in this.tableKnoten.Rows)
                        {
                            if (wert > HelperClass.GetRowValueDouble(row, 1) && wert <= HelperClass.GetRowValueDouble(row, 2))
                            {
                                if (!dicKnoten.ContainsKey(knoten))
                                    dicKnoten.Add(knoten, new EvdaniaColor((Color)row[0]));
                            }
                        }
                    }
                }
                dbReaderKnoten.Close();
            }

            if (commandKanten != null)
            {

                dicKanten = new Dictionary<string, EvdaniaColor>();
                commandKanten.Parameters[0].Value = this.AktuellerZeitpunkt - this.delta;
                commandKanten.Parameters[1].Value = this.AktuellerZeitpunkt + this.delta;

                DbDataReader dbReaderKanten = dbManager.DB.ReadSelect(commandKanten);
                while (dbReaderKanten.Read())
                {
                    string kante = dbReaderKanten.GetString(0);

                    if (!dbReaderKanten.IsDBNull(1))
                    {
                        double wert = dbReaderKanten.GetDouble(1);

                        foreach (DataRow row in this.tableKanten.Rows)
                        {
                            // Same matching as for nodes, but the bounds are unboxed directly, so
                            // columns 1 and 2 of the edge table must hold double values.
                            if (wert > (double)row[1] && wert <= (double)row[2] && !dicKanten.ContainsKey(kante))
                                dicKanten.Add(kante, new EvdaniaColor((Color)row[0]));
                        }
                    }
                }
                dbReaderKanten.Close();
            }


            // Both maps are passed as they are, including null when no command existed.
            Coloring.NetzEinfaerben.EinfaerbenAusfuehren(dicKnoten, dicKanten, null, null, true);

            GanglinienSetzen();
            LaengsschnittSetzen();
            BalkenSetzen();
        }

        /// <summary>
        /// Each bar window receives the time and delta and does its own lookup.
        /// </summary>
        private void BalkenSetzen()
        {
            foreach (IUcManager ucManager in this.dbManager.fensterListe)
            {
                if (ucManager is UcShowBalken balken)
                {
                    balken.Animation(this.AktuellerZeitpunkt, delta);
                }
            }
        }

        private void LaengsschnittSetzen()
        {
            if (!this.laengsschnitte)
                return;
            // Section windows come from ViewerManager's list, while graphs and bars use
            // dbManager.fensterListe.
            foreach (IUcManager ucManager in ViewerManager.Manager.GetFensterliste())
            {
                if (ucManager is UcShowLaengsschnitt)
                {
                    LaengsschnittLauncher launcher = ((UcShowLaengsschnitt)ucManager).GetLauncher() as LaengsschnittLauncher;
                    // The launcher is handed this Animation, which exposes AktuellerZeitpunkt and
                    // GetLaengsschnittData.
                    launcher.SetzeAktuellerWasserstand(this);
                }
            }
        }

        /// <summary>
        /// Moves every graph window to a span of twice ganglinienDauer centered on the current
        /// time, shifted so the span stays inside the simulation. With a duration of 1 h, begin
        /// 0:00 and current time 0:30, the span becomes 0:00 to 2:00 instead of −0:30 to 1:30.
        /// </summary>
        private void GanglinienSetzen()
        {
            if (!ganglinien)
                return;

            DateTime von;
            DateTime bis;

            // Anzeige auf zu visualisierenden Zeitschritt verschieben und zentrieren, sofern Anzeigegrenzen im zu berechnenden 'Zeitfenster' liegen
            if (this.AktuellerZeitpunkt - ganglinienDauer < this.dbManager.Simulationsbeginn)
            {
                // Anzeige am Simulationsbeginn ausrichten
                von = this.dbManager.Simulationsbeginn;
                bis = von + ganglinienDauer + ganglinienDauer;
            }
            else
            {
                if (this.AktuellerZeitpunkt + ganglinienDauer > this.dbManager.Simulationsende)
                {
                    // Anzeige am Simulationsende ausrichten
                    bis = this.dbManager.Simulationsende;
                    von = bis - ganglinienDauer - ganglinienDauer;
                }
                else
                {
                    von = this.AktuellerZeitpunkt - ganglinienDauer;
                    bis = this.AktuellerZeitpunkt + ganglinienDauer;
                }
            }

            foreach (IUcManager ucManager in this.dbManager.fensterListe)
            {
                if (ucManager is UcShowGraph)
                {
                    // Die Ganglinien in 'AktuellerZeitpunkt' zentriert Anzeigen mit der gewünschten Länge
                    ((UcShowGraph)ucManager).Animation(von, bis, this.AktuellerZeitpunkt);
                }
            }
        }

        /// <summary>
        /// Each window is handled by the first branch that matches it. Graphs end their animation
        /// when ganglinien is on, sections are redrawn in full when laengsschnitte is on, and bar
        /// windows are closed.
        /// </summary>
        public void Close()
        {
            foreach (IUcManager ucManager in this.dbManager.fensterListe)
            {
                if (ganglinien && ucManager is UcShowGraph)
                {
                    ((UcShowGraph)ucManager).AnimationBeendet();
                }
                else
                {
                    if (laengsschnitte && ucManager is UcShowLaengsschnitt)
                    {
                        ((UcShowLaengsschnitt)ucManager).ShowLaengsschnitt(true);
                    }
                    else
                    {
                        if (ucManager is UcShowBalken)
                        {
                            ((UcShowBalken)ucManager).Close();
                        }
                    }
                }
            }
        }

        public void SetzeStep(int step)
        {
            // The step is not clamped: step 3 with a 10-minute step sets begin plus 30 minutes,
            // and a step beyond MaxAnzahlSteps lands past the end.
            long anzahlTicks = dbManager.Berichtszeitschritt.Ticks * step;
            this.AktuellerZeitpunkt = dbManager.Simulationsbeginn + TimeSpan.FromTicks(anzahlTicks);

            this.Einfaerben();
        }

        /// <summary>
        /// inFließrichtung is walked in step with kantenliste, so both lists need the same order
        /// and length. An edge with no row adds no entry, so the result can be shorter than
        /// kantenliste. A null column leaves its field null. Without a section command the list is
        /// empty.
        /// </summary>
        public List<AnimationLaengsschnitt> GetLaengsschnittData(List<string> kantenliste, List<bool> inFließrichtung)
        {
            List<AnimationLaengsschnitt> werte = new List<AnimationLaengsschnitt>();

            if (commandLaengsschnitt != null)
            {
                var enumerator = inFließrichtung.GetEnumerator();
                foreach (string s in kantenliste)
                {
                    enumerator.MoveNext();
                    commandLaengsschnitt.Parameters[0].Value = this.AktuellerZeitpunkt - this.delta;
                    commandLaengsschnitt.Parameters[1].Value = this.AktuellerZeitpunkt + this.delta;
                    commandLaengsschnitt.Parameters[2].Value = s.Replace("'", "''");

                    DbDataReader dbReader = dbManager.DB.ReadSelect(commandLaengsschnitt);

                    // Eventuell wurde im Berechnungszeitpunkt zum Daten eines Längsschnitts(SQL-Abfrage) keine Daten geliefert
                    if (dbReader.Read())
                    {
                        AnimationLaengsschnitt a = new AnimationLaengsschnitt();
                        werte.Add(a);

                        //wir müssen ggf. die Werte tauschen, wenn unter dbReader.GetDouble(0) die Höhe am BW steht, und nicht am EW
                        if (enumerator.Current)
                        {
                            //in Fließrichtung
                            if (!dbReader.IsDBNull(0))
                                a.oben = dbReader.GetDouble(0);
                            if (!dbReader.IsDBNull(1))
                                a.unten = dbReader.GetDouble(1);
                        }
                        else
                        {
                            //gegen FR
                            if (!dbReader.IsDBNull(0))
                                a.unten = dbReader.GetDouble(0);
                            if (!dbReader.IsDBNull(1))
                                a.oben = dbReader.GetDouble(1);
                        }
                    }

                    dbReader.Close();
                }
            }

            return werte;
        }

        #region Balken
        /// <summary>
        /// Lists the DisplayName of each configured bar. A bar with RelevanteTabelle is listed only
        /// when the current database summary contains that table with Anzahl above zero.
        /// </summary>
        public static List<string> GetBalkenliste(DatenbankManager dbManager)
        {
            XmlNodeList balken = dbManager.CurrentMode.Config.SelectNodes("/Viewdefinition/Balken");
            
            List<string> resList= new List<string>();
            if (balken != null)
            {
                foreach (XmlNode nodeBalQuel in balken)
                {
                    //Prüfen, ob es laut Bestimmung einen Sinn hat, die Balken anzuzeigen.
                    //Die Bestimmung kann z.B. keine Berechnung sein, die nicht gerechnet wurde
                    //oder keine der Werte in den Meldungen.
                    bool anzeigen = true;
                    if (nodeBalQuel.Attributes["RelevanteTabelle"] != null)
                    {
                        anzeigen = false;
                        if (ViewerManager.Manager.AktuelleDatenbank.Uebersicht.ContainsKey(nodeBalQuel.Attributes["RelevanteTabelle"].Value))
                        {
                            anzeigen = ViewerManager.Manager.AktuelleDatenbank.Uebersicht[nodeBalQuel.Attributes["RelevanteTabelle"].Value].Anzahl>0;
                        }
                    }

                    if (anzeigen)
                    {
                        resList.Add(nodeBalQuel.Attributes["DisplayName"].Value);
                    }
                }
            }
            return resList;
        }
        #endregion Balken

        /// <summary>
        /// Pairs a display name with its config node; ToString and GetHashCode both use
        /// DisplayName.
        /// </summary>
        public class EinfaerbenItem
        {
            public string DisplayName { get; set; }

            public XmlNode XML { get; set; }

            public override string ToString()
            {
                return DisplayName;
            }

            public override int GetHashCode()
            {
                return DisplayName.GetHashCode();
            }

            public EinfaerbenItem(string name, XmlNode xml)
            {
                DisplayName = name;
                XML = xml;
            }
        }
    }

    /// <summary>
    /// Upper and lower values of one edge in a longitudinal section; a value stays null when it was
    /// null in the database or no row was read.
    /// </summary>
    public class AnimationLaengsschnitt
    {
        public double? oben;
        public double? unten;
        public AnimationLaengsschnitt()
        {
            oben = null;
            unten = null;
        }
    }

    /// <summary>
    /// Input for the Animation constructor. The range tables hold the color in column 0 and the
    /// lower and upper bounds in columns 1 and 2. GanglinieDauer is the half-length of the graph
    /// window, and Balken holds the selected bar names.
    /// </summary>
    public class AnimationEinstellungen
    {
        public XmlNode KnotenDefinition { get; set; }
        public XmlNode KantenDefinition { get; set; }

        public DataTable TableKnoten { get; set; }
        public DataTable TableKanten { get; set; }

        public bool AnimateGanglinien { get; set; }
        public bool AnimateLaengsschnitt { get; set; }
        public TimeSpan GanglinieDauer { get; set; }

        public List<string> Balken { get; set; }
    }

#pragma warning restore 1591
}
