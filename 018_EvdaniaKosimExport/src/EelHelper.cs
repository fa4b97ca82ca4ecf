/*
 * Adds a single discharger for a structure that has a catchment. A transport stretch with
 * wastewater translation leads into the structure's KOSIM object, and the discharger feeds that
 * stretch with a constant water consumption and the catchment's population. It needs the
 * structure's KosimId, so it must run after BauwerkHelper.CreateBauwerk. Failed creation throws to
 * the caller.
 */
using System;
using System.Drawing;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Export
{
  class EelHelper
  {
    #region Fields
    /// <summary>
    /// Prefix of the transport name, followed by the catchment id.
    /// </summary>
    static string strSuffix = "TxEE";
    #endregion Fields
    #region Methods

    public static void Create(InventoryManager inventoryManager, BauwerkHelper bwh)
    {
      if (bwh.Bauwerk.EinzugsgebietRef == null)
      {
        return;
      }
      #region TP
      int idTransport = Transport.Create(ref inventoryManager, DatenKind.Planung, TransporttypKind.Transportstrecke);//erstelle transportstrecke
      if (idTransport == 0)
      {
        throw new Exception("Transportstrecke für Bauwerk " + bwh.Bauwerk.Name + " und neuen Einzeleinleiter konnte nicht erstellt werden.");
      }
      KosimInventory.TransportRow ptRow = Transport.Get(ref inventoryManager, idTransport); // hole transportrow zur erstellten tp
      ptRow.TypTranslation = (int)KosimTypTranslationKind.Schmutzwasserabfluss;
      // Example name: prefix, underscore, catchment id. The catchment is known to be non-null here
      // because the method returned earlier otherwise.
      ptRow.Bezeichnung = string.Format("{0}_{1}", strSuffix, bwh.Bauwerk.EinzugsgebietRef?.Id);
      ptRow.IDZiel = bwh.KosimId;
      #endregion TP
      #region EEL
      int idEinzeleeinleiter = Einzeleinleiter.Create(ref inventoryManager, DatenKind.Planung);//erstelle einzeleinleiter
      if(idEinzeleeinleiter==0)
      {
        throw new Exception("Einzeinleiter für Bauwerk " + bwh.Bauwerk.Name + " konnte nicht erstellt werden.");
      }
      KosimInventory.EinzeleinleiterRow pEeRow = Einzeleinleiter.Get(ref inventoryManager, idEinzeleeinleiter); //hole row zu erstelltem eel
      pEeRow.Bezeichnung = "EEL_" + bwh.Bauwerk.EinzugsgebietRef?.Name;
      // The discharger drains into the new transport stretch, which in turn targets the structure.
      pEeRow.IDZiel = idTransport;
      pEeRow.PeriodischeEinleitung = true;
      pEeRow.TypWasserverbrauch = (int)KosimTypWasserverbrauchKind.konstant;
      pEeRow.Wasserverbrauch = bwh.Bauwerk.QtGesamt;
      pEeRow.Einwohnerwerte = bwh.Bauwerk.EinwohnerEinzugsgebiet;
      //koordinaten von BW
      if (bwh.Bauwerk.XKoordinate != null && bwh.Bauwerk.YKoordinate != null)
      {
        pEeRow.GKKHoch = bwh.Bauwerk.XKoordinate.GetValueOrDefault();
        pEeRow.GKKRechts = bwh.Bauwerk.YKoordinate.GetValueOrDefault();
      }
      else
      {
        // Without both explicit coordinates the geometry point is used; if that is null too, the
        // coordinates stay unset.
        PointF? pos = bwh.Bauwerk.GetGeometry2Coords();
        if (pos != null)
        {
          pEeRow.GKKHoch = (double)pos.Value.X;
          pEeRow.GKKRechts = (double)pos.Value.Y;
        }
      }
      // The offset position is applied whether or not coordinates were found.
      KoordinatenHelper.SetXYPosition(inventoryManager, pEeRow, KoordinatenHelper.EObjectOffset.Einzeleinleiter);//setze koordinaten oben
      #endregion EEL
    }
    #endregion Methods
  }
}
