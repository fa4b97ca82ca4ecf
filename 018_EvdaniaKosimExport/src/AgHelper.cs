/*
 * Exports the external catchment areas of a structure's catchment to KOSIM. Each area becomes an
 * Aussengebiet row that drains through a new transport stretch into the structure's KOSIM object,
 * with one sub-area per table entry. The BauwerkHelper must already hold the KosimId of the
 * created structure, because the transport target is read from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;
using Evdania.IO;

namespace Evdania.Kosim.Export
{
  class AgHelper
  {
    #region Properties
    public BauwerkHelper BauwerkHelp
    {
      get; private set;
    }


    #endregion Properties

    #region Fields
    private InventoryManager m_inventoryManager;
    #endregion Fields

    #region CTOR

    public AgHelper(InventoryManager inventoryManager, BauwerkHelper bwh)
    {
      BauwerkHelp = bwh;
      m_inventoryManager = inventoryManager;
    }

    #endregion CTOR

    #region Methods

    public void Create()
    {
      if (BauwerkHelp.Bauwerk.EinzugsgebietRef == null)
      {
        return;
      }

      // Each area is exported on its own. A failure is logged and counted in Export.ErrorCount,
      // and the loop goes on with the next area.
      foreach (AussengebietDO ag in BauwerkHelp.Bauwerk.EinzugsgebietRef.GetList<AussengebietDO>().ToList())
      {
        try
        {
          CreateSingleAg(ag);
        }
        catch (Exception ex)
        {
          Evdania.IO.Logger.Log.Message(ex);
          Export.ErrorCount++;
          continue;
        }
      }


    }
    private void CreateSingleAg(AussengebietDO ag)
    {
      int idAg = Aussengebiet.Create(ref m_inventoryManager, DatenKind.Planung);//create 1 AG
      if (idAg == 0)
      {
        throw new Exception("Aussengebiet " + ag.Name + " konnte nicht erstellt werden");
      }
      KosimInventory.AussengebietRow agrow = Aussengebiet.Get(ref m_inventoryManager, idAg);
      agrow.Bezeichnung = ag.Name;
      // Missing coordinates become 0.0 through GetValueOrDefault.
      agrow.GKKHoch = ag.XKoordinate.GetValueOrDefault();//endliegt AG oder startliegtBW 
      agrow.GKKRechts = ag.YKoordinate.GetValueOrDefault();
      agrow.Laenge = ag.FliessLaenge;
      agrow.HoeheOben = ag.HoeheOben;
      agrow.HoeheUnten = ag.HoeheUnten;
      // Slope in percent: HoeheOben 12, HoeheUnten 10 and FliessLaenge 200 give 2 / 200 * 100 =
      // 1.0. A FliessLaenge of 0 yields Infinity or NaN rather than an exception.
      agrow.Gefaelle = (ag.HoeheOben - ag.HoeheUnten) / ag.FliessLaenge * 100.0;

      KoordinatenHelper.SetXYPosition(m_inventoryManager, agrow, KoordinatenHelper.EObjectOffset.Aussengebiet);//setze 

      int idtransport = Transport.Create(ref m_inventoryManager, DatenKind.Planung, TransporttypKind.Transportstrecke);//create tp
      if (idtransport == 0)
      {
        throw new Exception("Transportstrecke für Aussengebiet " + ag.Name + " konnte nicht erstellt werden");
      }
      KosimInventory.TransportRow tRow = Transport.Get(ref m_inventoryManager, idtransport);//hole transportrow zu erstelltem
      tRow.Bezeichnung = "TP_" + ag.Name;
      tRow.IDZiel = BauwerkHelp.KosimId;// ziel bauwerk
      agrow.IDZiel = idtransport;//ziel tp
      // Passing null selects the AbflussParameterDO constructor; CreatAbflussparameterNat does not
      // read that object.
      var abpH = new AbflussparameterHelper(m_inventoryManager, null);//abfl parameter heloper natürlich
      int nIndexAG = 1;
      // Each table entry's key is passed on as the curve number. A failed entry is logged and
      // skipped without advancing nIndexAG, so sub-area indices stay gapless from 1.
      foreach (EvdaniaKeyValuePair<double, double> t in ag.Tabelle)
      {
        try
        {
          // BasisZufluss is scaled by 100, e.g. 0.05 becomes 5.0.
          int idNatAbfparam = abpH.CreatAbflussparameterNat(t.Key,ag.BasisZufluss * 100.0);
          FlaecheHelper.CreateTeilFlaecheAG(m_inventoryManager, t, ag.Name, agrow.id, nIndexAG, idNatAbfparam);
        }
        catch (Exception ex)
        {
          Logger.Log.Message(ex);
          Export.ErrorCount++;
          continue;
        }
        nIndexAG++;
      }

    }


    #endregion Methods

  }
}
