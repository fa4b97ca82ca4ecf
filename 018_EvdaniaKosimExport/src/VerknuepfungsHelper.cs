using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Export
{
    /// <summary>
    /// Links the exported structures: a structure drains through a new transport section into the
    /// structure named by its link, with the link's flow time.
    /// </summary>
    class VerknuepfungsHelper
    {
        #region Fields
        static string strSuffix = "TxV";
        private InventoryManager m_inventoryManager;
        private List<KosimHeRelation> m_lstKosimHeRelation;
        #endregion Fields

        public VerknuepfungsHelper(InventoryManager inventoryManager, List<KosimHeRelation> lstKosimHeRelation)
        {
            m_inventoryManager = inventoryManager;
            m_lstKosimHeRelation = lstKosimHeRelation;
        }

        /// <summary>
        /// Checks the links before the export: a structure may lead to one structure only, and
        /// that structure must be one of the exported ones. Each problem adds one line to
        /// strMessage.
        /// </summary>
        public static bool CheckVerknupfungen(List<BauwerkDO> lstBauwerke, ref string strMessage)
        {
            bool bOk = true;
            HashSet<string> names = new HashSet<string>(lstBauwerke.Select(bw => bw.Name));
            foreach (BauwerkDO bw in lstBauwerke)
            {
                List<BauwerkVorgaengerNachfolgerDO> links = bw.ListRefs.OfType<BauwerkVorgaengerNachfolgerDO>().Where(v => v.BauwerkVorgaengerNachfolger != bw.Name).ToList();
                if (links.Count > 1)
                {
                    strMessage += string.Format("Bauwerk {0} hat {1} Nachfolger.{2}", bw.Name, links.Count, Environment.NewLine);
                    bOk = false;
                }
                foreach (BauwerkVorgaengerNachfolgerDO link in links)
                {
                    if (!names.Contains(link.BauwerkVorgaengerNachfolger))
                    {
                        strMessage += string.Format("Nachfolger {0} von Bauwerk {1} ist nicht vorhanden.{2}", link.BauwerkVorgaengerNachfolger, bw.Name, Environment.NewLine);
                        bOk = false;
                    }
                }
            }
            return bOk;
        }

        /// <summary>
        /// Run after all structures are created, since the targets' ids are needed. Links to
        /// structures that were not exported are skipped; a failing link is logged and counted.
        /// </summary>
        public void Create()
        {
            foreach (KosimHeRelation relation in m_lstKosimHeRelation)
            {
                foreach (BauwerkVorgaengerNachfolgerDO link in relation.VorgaengerNachfolger)
                {
                    KosimHeRelation ziel = m_lstKosimHeRelation.FirstOrDefault(r => r.BwH.Bezeichnung == link.BauwerkVorgaengerNachfolger);
                    if (ziel == null)
                    {
                        continue;
                    }
                    try
                    {
                        int idTransport = Transport.Create(ref m_inventoryManager, DatenKind.Planung, TransporttypKind.Transportstrecke);
                        if (idTransport == 0)
                        {
                            throw new Exception("Transportstrecke von Bauwerk " + relation.BwH.Bezeichnung + " nach " + ziel.BwH.Bezeichnung + " konnte nicht erstellt werden.");
                        }
                        KosimInventory.TransportRow tRow = Transport.Get(ref m_inventoryManager, idTransport);
                        // For example, P01 leading to P02 gives "TxV_P01_P02".
                        tRow.Bezeichnung = string.Format("{0}_{1}_{2}", strSuffix, relation.BwH.Bezeichnung, ziel.BwH.Bezeichnung);
                        tRow.Fliesszeit = link.Fliesszeit;
                        tRow.IDZiel = ziel.KosimID;
                        DataRow bwRow = GetBauwerkRow(relation.BwH);
                        if (bwRow != null)
                        {
                            bwRow["IDZiel"] = idTransport;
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

        /// <summary>
        /// The structure's row, found by the same checks that created it; null when it created none.
        /// </summary>
        private DataRow GetBauwerkRow(BauwerkHelper bwh)
        {
            if (bwh.IsMwb)
                return Mischwasserbauwerk.Get(ref m_inventoryManager, bwh.KosimId);
            if (bwh.IsRRB)
                return Regenrueckhaltebecken.Get(ref m_inventoryManager, bwh.KosimId);
            if (bwh.IsRWB)
                return Regenwasserbehandlung.Get(ref m_inventoryManager, bwh.KosimId);
            if (bwh.IsKA)
                return Klaeranlage.Get(ref m_inventoryManager, bwh.KosimId);
            return null;
        }
    }
}
