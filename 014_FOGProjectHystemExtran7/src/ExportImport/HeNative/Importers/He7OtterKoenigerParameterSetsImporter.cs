/*
 * Imports parameter sets of the native model into the "OtterKoenigerParameterSets" element, and
 * their events into a separate event dataset. DoImport opens and loads the event dataset, runs the
 * base import, then saves the dataset and releases it. For each entity, Assign fills a new
 * parameter-set row and copies it into the caller's row buffer. It then replaces that set's events
 * with the entity's event list. ClearTable also empties the event table, so events are not left
 * behind when their parent sets are cleared.
 */
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.OtterKoeniger;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.OtterKoenigerEvent;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7OtterKoenigerParameterSetsImporter
        : He7SingleElementCenteredSectionImporter<OtterKoenigerParametersatzDO>
    {
        /// <summary>
        /// Exists only inside DoImport, between LoadData and SaveData; Assign depends on it, so
        /// Assign must run within base.DoImport.
        /// </summary>
        private He7OtterKoenigerEventDataset m_eventDataset;

        public He7OtterKoenigerParameterSetsImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["OtterKoenigerParameterSets"];
        }

        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            base.ClearTable(model);
            // The event table is cleared along with the parameter sets, so no event is left
            // pointing at a set that was removed.
            GdbUtils.ClearTable(Structure["OtterKoenigerEvent"].ESRITable);
        }

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            m_eventDataset = new He7OtterKoenigerEventDataset(Structure);
            m_eventDataset.LoadData();
            // Events collected by Assign during the base import are written only by the SaveData
            // call after it.
            base.DoImport(model);
            m_eventDataset.SaveData();
            m_eventDataset.Dispose();
            m_eventDataset = null;
        }

        protected override void Assign(OtterKoenigerParametersatzDO entity,
                                       ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            // The entity's values reach the caller's buffer only through the ToRowBuffer call at
            // the end of this method.
            IHe7OtterKoeniger otterKoeniger = CreateOtterKoenigerParameterSet(row);

            otterKoeniger.AssignId(entity.Name);
            otterKoeniger.Comments = entity.Kommentar;
            otterKoeniger.RecurrenceInterval = entity.Wiederkehrzeit;
            otterKoeniger.MaxRainDuration = entity.MaxRegendauer;
            otterKoeniger.BeginRain = entity.Regenbeginn;
            otterKoeniger.MethodForRainAmountAssignment =
                HeNative.He7NativeDomainsConverter.GetHeOtterKoenigerMethodAssignRainAmountType(entity.ArtBestimmungNiederschlagshoehe);
            otterKoeniger.NumberBatchFiles = entity.AnzahlBatchdateien;
            otterKoeniger.BatchFile = entity.Batchdatei;
            otterKoeniger.ExtranParameterSetId = entity.Extran;
            otterKoeniger.HystemParameterSetId = entity.Hystem;
            otterKoeniger.KostraParameterSetId = entity.KostraDatensatz;
            otterKoeniger.IdleTime = entity.Leerlaufzeit;
            otterKoeniger.ModelDataFile = entity.ModelldatenDatei;
            otterKoeniger.ResultDatabase = entity.ErgebnisAusgabedatei;
            otterKoeniger.ScreenOutput = entity.Bildschirmausgabe;
            otterKoeniger.Row.ToRowBuffer(row);

            AddOtterKoenigerEvents(entity, otterKoeniger);
        }

        private IHe7OtterKoeniger CreateOtterKoenigerParameterSet(ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            return new He7OtterKoeniger( ElementToImportInto.CreateNewRow() );
        }

        private void AddOtterKoenigerEvents(OtterKoenigerParametersatzDO mainEntity, IHe7OtterKoeniger otterKoeniger)
        {
            // Removing every editable item under this parent makes a re-import replace the set's
            // events instead of adding to them.
            m_eventDataset.InitializeEditableItemsForParent(otterKoeniger.Name);
            m_eventDataset.EditableItems.RemoveAll();

            var events = mainEntity.GetEreignisListe();

            if (events is null || !events.Any())
            {
                // Reconcile runs even when the list is null or empty, so the removal above still
                // takes effect and the set ends up with no events.
                m_eventDataset.ReconcileEditableItems();
                return;
            }

            foreach (OtterKoenigerEreignisDO entity in events)
            {
                IHe7OtterKoenigerEvent e = m_eventDataset.CreateNewItem();
                e.AssignId(entity.Name);
                // Links each event to its parent through the parent's ID.
                e.OtterKoenigerParameterSetId = otterKoeniger.ID;
                e.Begin = entity.Beginn;
                e.Calculate = entity.Berechnen;
                e.Duration = entity.Dauer;
                e.ResultExists = entity.ErgebnisVorhanden;
                e.Number = entity.Nr;
                e.RainAmount = entity.Regensumme;
                e.DurationPeriod = entity.Dauerstufe;
                e.RainSeries = entity.Regenreihe;
                e.SingleRule = entity.EinzelRegel;
                e.Remark = entity.Kommentar;

                m_eventDataset.EditableItems.Add(e);
            }

            m_eventDataset.ReconcileEditableItems();
        }
    }
}
