/*
 * Builds the Kosim catchment (Gebiet) for one structure. The constructor groups the structure's
 * catchment areas by runoff parameter set; in load-category mode it keeps only impervious,
 * separated areas there and groups the non-separated areas by load category instead. CreateGebiet
 * then creates the Gebiet row, fills inhabitants, slope group and coordinates, adds a dry-weather
 * parameter set, and links the Gebiet through a new transport row to the structure's Kosim id.
 * Finally it creates one partial area per group. Errors are logged and counted in
 * Export.ErrorCount rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Export
{
    class GebietsHelper
    {
        #region Properties
        /// <summary>
        /// current Bauwerk 
        /// </summary>
        public BauwerkDO Bauwerk { get; private set; }
        /// <summary>
        /// Größe des Einzugsgebiets
        /// </summary>
        public double Flaechengroesse { get; private set; }
        /// <summary>
        /// Fliesszeit des Einzugsgebiets
        /// </summary>
        public double Flaechenfliesszeit { get; private set; }
        #endregion

        #region Var
        /// <summary>
        /// Prefix of the transport row name, giving e.g. "TxG_&lt;catchment Id&gt;".
        /// </summary>
        private string strSuffix = "TxG";
        // flächen gruppiert für jeden abflussparameter
        Dictionary<AbflussParameterDO, List<FlaecheDO>> m_dictApMitFlaechen;
        /// <summary>
        /// Only assigned in load-category mode with a catchment present; otherwise it stays null,
        /// which CreateGebiet checks before using it.
        /// </summary>
        Dictionary<EBelastungskategorie, List<FlaecheDO>> m_dictBelKatMitFlaechen;
        private bool m_bExporBelKat;
        #endregion

        /// <summary>
        /// The grouping is fixed here, so area changes made after construction are not seen by
        /// CreateGebiet.
        /// </summary>
        public GebietsHelper(BauwerkDO bw, bool bExporBelKat)
        {
            Bauwerk = bw;
            m_bExporBelKat = bExporBelKat;
            if (Bauwerk.EinzugsgebietRef != null)
            {

                if (!m_bExporBelKat)
                {
                    // Areas without a parameter set are dropped; an empty area list yields an
                    // empty dictionary, so no partial areas are created later.
                    m_dictApMitFlaechen = Bauwerk.EinzugsgebietRef.GetFlaechenListe().Where(f => f.ParametersatzRef != null).GroupBy(o => o.ParametersatzRef).ToDictionary(g => g.Key, g => g.ToList());
                }
                else
                {

                    // Areas that are neither in this filter nor Nichtabgetrennt, such as separated
                    // areas with a pervious or missing parameter set, end up in no group.
                    m_dictApMitFlaechen = Bauwerk.EinzugsgebietRef.GetFlaechenListe().Where(f => f.ParametersatzRef != null && f.ParametersatzRef.Typ == ETypFlaechenArt.NichtDurchlaessig && f.Typ != ETypFlaechenArt2.Nichtabgetrennt).GroupBy(o => o.ParametersatzRef).ToDictionary(g => g.Key, g => g.ToList());
                    // Non-separated areas are grouped by load category regardless of their
                    // parameter set.
                    m_dictBelKatMitFlaechen = Bauwerk.EinzugsgebietRef.GetFlaechenListe().Where(f => f.Typ == ETypFlaechenArt2.Nichtabgetrennt).GroupBy(o => o.Belastungskategorie).ToDictionary(g => g.Key, g => g.ToList());
                }
            }
            else
            {
                // Das Bauwerk P02 in Hydrosim Examples.evdania ist ein Knoten ohne Einzugsgebiet
                m_dictApMitFlaechen = new Dictionary<AbflussParameterDO, List<FlaecheDO>>();
            }
        }




        ///<summary>
        /// Export Einzugsgebiet
        ///</summary>        		
        public void CreateGebiet(InventoryManager inventoryManager, BauwerkHelper bwh)
        {
            // An exception here skips all remaining steps, but rows already created in the
            // inventory stay in place.
            try
            {
                if (Bauwerk.EinzugsgebietRef != null)
                {

                    // determine gebiet part
                    int iUmwGebietId = Gebiet.Create(ref inventoryManager, DatenKind.KosimBearbeitungslauf);
                    // Create reports failure with id 0, so that value is turned into an exception.
                    if (iUmwGebietId == 0)
                    {
                        throw new Exception($"Gebiet {Bauwerk.EinzugsgebietRef.Name} für Bauwerk {bwh.Bauwerk.Name} konnte nicht erstellt werden.");
                    }

                    KosimInventory.GebietRow bwGebRow = Gebiet.Get(ref inventoryManager, iUmwGebietId);
                    bwGebRow.Bezeichnung = Bauwerk.EinzugsgebietRef?.Name;
                    bwGebRow.TypEinwohnerwerte = 0;
                    bwGebRow.Einwohnerwerte = Bauwerk.EinwohnerEinzugsgebiet;
                    // neigungsgruppe
                    bwGebRow.Neigungsgruppe = Math.Max(Bauwerk.Neigungsgruppe, 1);
                    bwGebRow.Neigungsgruppe = Math.Min(bwGebRow.Neigungsgruppe, 4);

                    // Explicit coordinates are used only when both are set; otherwise geometry
                    // coordinates are tried, and without geometry the GKK fields are left
                    // unchanged.
                    if (bwh.Bauwerk.XKoordinate != null && bwh.Bauwerk.YKoordinate != null)
                    {
                        bwGebRow.GKKHoch = bwh.Bauwerk.XKoordinate.GetValueOrDefault();
                        bwGebRow.GKKRechts = bwh.Bauwerk.YKoordinate.GetValueOrDefault();
                    }
                    else
                    {
                        var pos = Bauwerk.GetGeometry2Coords();
                        if (pos.HasValue)
                        {
                            bwGebRow.GKKHoch = pos.Value.X;
                            bwGebRow.GKKRechts = pos.Value.Y;
                        }
                    }

                    bwGebRow.NiederschlagsbedingtesFW = false;
                    SiedlungsTypHelper hydSiedlTyp = new SiedlungsTypHelper(inventoryManager, Bauwerk, bwh.extransystem);
                    // A failure here is logged and counted, but the Gebiet is still finished
                    // without a dry-weather parameter set id.
                    try
                    {
                        bwGebRow.IDParametersatzTWAbflussspende = hydSiedlTyp.Create(iUmwGebietId, bwGebRow.Bezeichnung);
                    }
                    catch (Exception ex)
                    {
                        Evdania.IO.Logger.Log.Message(ex);
                        Export.ErrorCount++;
                    }

                    // Must run after GKKHoch/GKKRechts are filled, because SetXYPosition reads
                    // those columns from the row.
                    KoordinatenHelper.SetXYPosition(inventoryManager, bwGebRow, KoordinatenHelper.EObjectOffset.Gebiet);


                    // set gebiettransport
                    int kosimGebTransId = Transport.Create(ref inventoryManager, DatenKind.KosimBearbeitungslauf, TransporttypKind.Gebiet);
                    if (kosimGebTransId == 0)
                    {
                        throw new Exception($"Transportsrecke für Gebiet {Bauwerk.EinzugsgebietRef.Name} und Bauwerk {bwh.Bauwerk.Name} konnte nicht erstellt werden.");
                    }

                    KosimInventory.TransportRow bwGebRowTransport = Transport.Get(ref inventoryManager, kosimGebTransId);
                    bwGebRowTransport.Bezeichnung = $"{strSuffix}_{bwh.Bauwerk.EinzugsgebietRef?.Id}";
                    // The chain is Gebiet → transport (IDZiel) → structure's Kosim id.
                    bwGebRowTransport.IDZiel = bwh.KosimId;
                    bwGebRowTransport.TypTranslation = (int)TransporttypKind.Gebiet;
                    bwGebRow.IDZiel = kosimGebTransId;

                    //create flaeche
                    foreach (var bwAbflussParam in m_dictApMitFlaechen.Keys)
                    {
                        // Each parameter group has its own try, so one failing group does not stop
                        // the others.
                        try
                        {
                            AbflussparameterHelper abHelper = new AbflussparameterHelper(inventoryManager, bwAbflussParam);
                            int iKosimAbflussparamter = abHelper.CreatAbflussparameter();
                            GebietFlaecheHelper gflhelp = new GebietFlaecheHelper(m_dictApMitFlaechen[bwAbflussParam], bwAbflussParam, Bauwerk);
                            FlaecheHelper.CreateTeilFlaecheGebiet(inventoryManager, iUmwGebietId, iKosimAbflussparamter, bwAbflussParam.Typ, gflhelp, Bauwerk);
                        }
                        catch (Exception ex)
                        {

                            Evdania.IO.Logger.Log.Message(ex);
                            Export.ErrorCount++;
                        }
                    }
                    if (m_dictBelKatMitFlaechen != null)
                    {


                        foreach (var bwAbflussParam in m_dictBelKatMitFlaechen.Keys)
                        {

                            AbflussparameterHelper abHelper = new AbflussparameterHelper(inventoryManager, bwAbflussParam);
                            // Here an existing parameter id is looked up instead of created, and
                            // all these groups are written as pervious areas.
                            int iKosimAbflussparamter = abHelper.GetIdAbflussparameter();
                            GebietFlaecheHelper gflhelp = new GebietFlaecheHelper(m_dictBelKatMitFlaechen[bwAbflussParam], bwAbflussParam, Bauwerk);
                            // This loop has no inner try, so an exception skips the remaining load
                            // categories through the outer catch.
                            FlaecheHelper.CreateTeilFlaecheGebiet(inventoryManager, iUmwGebietId, iKosimAbflussparamter, ETypFlaechenArt.Durchlaessig, gflhelp, Bauwerk);
               
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                Export.ErrorCount++;
            }
        }
    }
}
