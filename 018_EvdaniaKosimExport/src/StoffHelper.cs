/*
 * Writes substance data into the Kosim inventory. CreateGlobal creates one Stoffgroessen row per
 * system substance. The other methods locate each substance's element row under a rain-weather or
 * dry-weather parameter set, either resetting its values or writing concentrations. For
 * dry-weather sets the caller resets everything to zero first, then sets concentrations from the
 * computed dictionary, so substances missing from it stay at zero.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Export
{
    class StoffHelper
    {
        #region Var
        /// <summary>
        /// Pairs of created row id and substance name, filled by CreateGlobal.
        /// </summary>
        List<KeyValuePair<int, string>> ListSgIdRelation = new List<KeyValuePair<int, string>>();
        private InventoryManager m_inventoryManager;
        private ExtranSystem m_system;
        #endregion

        public StoffHelper(InventoryManager inventoryManager, ExtranSystem system)
        {
            m_inventoryManager = inventoryManager;
            m_system = system;
        }

        #region Static Methods
        /// <summary>
        /// Marks every substance's rain-weather element of the given parameter set as null mode and
        /// zeroes its model coefficients.
        /// </summary>
        public static void SetStoffeAp2null(InventoryManager inventoryManager, int idAP)
        {
            foreach (KosimInventory.StoffgroessenRow sgrow in inventoryManager.dsKosimInventory.Stoffgroessen.Rows)
            {
                int id = Stoffgroessen.GetIDCaseSens(ref inventoryManager, sgrow.Bezeichnung);
                KosimInventory.StoffRWRow retvalRW = StoffRW.GetByRWID(ref inventoryManager, idAP);
                var one = StoffRWElement.Get(ref inventoryManager, retvalRW.id, id);
                // handeled as default null values flag : 2
                one.modus = (int)StoffRWModusKind.Null;
                // Wenn modus 1 dann folgendes    
                one.CrConst = 0;
                one.Pab = 0;
                one.AbtragK2 = 0;
                one.Pmax = 0;
                one.AkkuK1 = 0;
                one.PvtNull = 0;
            }
        }
        #endregion

        /// <summary>
        /// Sets the values for stoffkonzentration von twgebietsabflussspende
        /// </summary>
        /// <param name="idTwGAsp"></param>
        /// <param name="dicStoffFracht"></param>
        /// <param name="idPeriode"></param>
        public void SetStoffKonzTwGebAbflSpende(int idTwGAsp, Dictionary<string, double> dicStoffFracht, int idPeriode)
        {
            // Each substance has its own try, so a name without a matching row only skips that
            // substance; the error is logged but not counted.
            foreach (string key in dicStoffFracht.Keys)
            {
                try
                {
                    int sgid = Stoffgroessen.GetIDCaseSens(ref m_inventoryManager, key);
                    KosimInventory.StoffTWRow sttw = StoffTW.GetByTWID(ref m_inventoryManager, idTwGAsp);
                    KosimInventory.StoffTWElementRow stwelem = StoffTWElement.Get(ref m_inventoryManager, sttw.id, sgid);
                    // Type 0 together with the period from the caller, which is the constant
                    // period chosen by SiedlungsTypHelper.
                    stwelem.TypVerschmutzung = 0;
                    stwelem.Verschmutzung = dicStoffFracht[key];
                    stwelem.IDPeriode = idPeriode;
                }
                catch (Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                }
            }
        }

        public void SetStoffeTwGebAbflSpende2null(int idTwGAsp)
        {
            foreach (KosimInventory.StoffgroessenRow sgrow in m_inventoryManager.dsKosimInventory.Stoffgroessen.Rows)
            {
                try
                {
                    // Resolves the id with GetID, not with the GetIDCaseSens lookup that the other
                    // methods use.
                    int sgid = Stoffgroessen.GetID(ref m_inventoryManager, sgrow.Bezeichnung);
                    KosimInventory.StoffTWRow sttw = StoffTW.GetByTWID(ref m_inventoryManager, idTwGAsp);
                    KosimInventory.StoffTWElementRow stwelem = StoffTWElement.Get(ref m_inventoryManager, sttw.id, sgid);
                    stwelem.Verschmutzung = 0;
                }
                catch (Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                    Export.ErrorCount++;
                }
            }
        }

        public void CreateGlobal()
        {
            try
            {
                // Cleared so repeated calls do not keep pairs from an earlier run, though each
                // call still creates new rows.
                ListSgIdRelation.Clear();
                foreach (var stoff in m_system.GetList<StoffgroesseDO>())
                {
                    // The Bezeichnung is set right after creation, because later lookups find rows
                    // by this name.
                    int rowId = Stoffgroessen.Create(ref m_inventoryManager);
                    Stoffgroessen.Get(ref m_inventoryManager, rowId).Bezeichnung = stoff.Name;
                    ListSgIdRelation.Add(new KeyValuePair<int, string>(rowId, stoff.Name));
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
