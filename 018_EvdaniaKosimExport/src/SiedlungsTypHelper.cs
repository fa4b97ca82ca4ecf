using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Export.Properties;

namespace Evdania.Kosim.Export
{
    /// <summary>
    /// Builds the dry-weather parameter set of one catchment from pipe sewage flows and single
    /// dischargers.
    /// </summary>
    class SiedlungsTypHelper
    {
        #region Properties
        /// <summary>
        /// Extran Bauwerk
        /// </summary>
        BauwerkDO Bauwerk { get; set; }
        #endregion
        #region Var
        private InventoryManager m_inventoryManager;
        private ExtranSystem m_system;

        #endregion
        #region Param
        const string PREFIX = "ParTwAs";


        #endregion


        public SiedlungsTypHelper(InventoryManager inventoryManager, BauwerkDO bw, ExtranSystem system)
        {
            Bauwerk = bw;
            m_inventoryManager = inventoryManager;
            m_system = system;
        }

        /// <summary>
        /// Erstellt in Tabelle ParametersatzTWAbflussspende ersten Einträg mit Sumen aus Kanal und einzeleinleiter 
        /// </summary>
        /// <param name="idGebiet"></param>
        /// <param name="strNameGebiet"></param>
        /// <returns></returns>
        public int Create(int idGebiet, string strNameGebiet)
        {
            // Holds summed loads, flow times concentration, per substance; every system substance
            // starts at 0 so substances without sources still get an entry.
            Dictionary<string, double> dicStoffFracht = new Dictionary<string, double>();
            // init
            var stoffGeision = m_system.GetList<StoffgroesseDO>();
            foreach (var item in stoffGeision)
            {
                dicStoffFracht.Add(item.Name, 0);
            }
            double fSchmutzwasserZufluss = 0;
            // Alle Rohre des gebietes außen und innen
            foreach (var element in Bauwerk.EinzugsgebietRef.GetElementListe())
            {
                if (element is RohrDO)
                {
                    RohrDO roh = element as RohrDO;
                    // hier muss man jetzt doch wieder auf die Mischung verzichten und unterscheiden ob rohr in aussengebiet oder flaeche
                    // bei flaeche muss man anteil feststellen
                    if (roh.TeileinzugsgebietRef != null)
                    {
                        // Pipe flow is the catchment value times the sub-catchment's specific
                        // sewage flow, e.g. 2.0 × 0.004 = 0.008.
                        double fkanalVolVonSiedlTyp = roh.Einzugsgebiet * roh.TeileinzugsgebietRef.Schmutzwasserabfluss;
                        fSchmutzwasserZufluss += fkanalVolVonSiedlTyp;
                        foreach (var item in roh.TeileinzugsgebietRef.Stoffzuordnung)
                        {
                            // The indexer throws when a sub-catchment names a substance absent
                            // from the system list.
                            dicStoffFracht[item.Stoff] = dicStoffFracht[item.Stoff] + fkanalVolVonSiedlTyp * item.Konzentration;
                        }
                    }

                    // einzeleinleiter
                    var queyEEl = roh.ListRefs.Where(r => r is EinzeleinleiterDO).Cast<EinzeleinleiterDO>();
                    foreach (var eel in queyEEl)
                    {
                        var stoffListe = eel.Stoffzuordnung;
                        // für jeden einleiter eine Zeile bestehend aus HYSTEM Stoffbezeichner, Faktor
                        eel.BerechneZuflussModell();
                        double fEinlSchmutzwasserZufluss = eel.SchmutzwasserZufluss;
                        fSchmutzwasserZufluss += fEinlSchmutzwasserZufluss;
                        foreach (var stoff in stoffListe)
                        {
                            dicStoffFracht[stoff.Stoff] = dicStoffFracht[stoff.Stoff] + fEinlSchmutzwasserZufluss * stoff.Konzentration;

                        }
                    }
                }
            }
            // mittlere konz stoff 
            foreach (var item in stoffGeision)
            {
                // Mean concentration = load / flow, rounded to 1 decimal, e.g. 0.9 / 0.008 =
                // 112.5; with no flow at all the concentration is set to 0.
                dicStoffFracht[item.Name] = fSchmutzwasserZufluss != 0 ? Math.Round(dicStoffFracht[item.Name] / fSchmutzwasserZufluss, 1) : 0;
            }

            // create ParametersatzTWAbflussspende

            int id = ParametersatzTWAbflussspende.Create(ref m_inventoryManager, DatenKind.KosimBearbeitungslauf);
            KosimInventory.ParametersatzTWAbflussspendeRow pars = ParametersatzTWAbflussspende.Get(ref m_inventoryManager, id);
            // Get runs before the id check, so a failed create may throw there first.
            if (id == 0)
            {
                throw new Exception("Erstellen der TW-Gebietsapbflussspende für Gebiet " + strNameGebiet + " fehlgeschlagen.");
            }

            pars.Bezeichnung = string.Format("{0}_{1}", PREFIX, id);
            pars.TypSpezifischerWasserverbrauch = 0;
            pars.SpezifischerWasserverbrauch = Math.Round(fSchmutzwasserZufluss, 2);
            pars.IDPeriodeFremdwasserganglinie = pars.IDPeriodeWasserverbrauch = Periode.GetID(ref m_inventoryManager, Resources.Konstant);
            // In Kosim-Inventory gibt es leider keine Angabe, ob der Wert auf Einwohner oder Fläche bezogen ist! Dieser Wert muss also bei Kosim eingegeben werden. Wert wird folgerichtig wohl auch nicht ins Bauwerk (unter Einleiter) geschrieben!
            pars.TypSpezFremdwasseranfall = (int)Bauwerk.InfiltrationBezug;
            pars.SpezifischerFremdwasseranfall = Math.Round(Bauwerk.AbflussFW, 2);
            pars.AbflusskoeffzientRW = Bauwerk.Abflusskoeffizient;
            StoffHelper stoffHelp = new StoffHelper(m_inventoryManager, m_system);
            // Zeroes every substance first, so those missing from the dictionary end up with 0
            // concentration.
            stoffHelp.SetStoffeTwGebAbflSpende2null(id);
            stoffHelp.SetStoffKonzTwGebAbflSpende(id, dicStoffFracht, pars.IDPeriodeFremdwasserganglinie);
            return id;
        }

    }
}
