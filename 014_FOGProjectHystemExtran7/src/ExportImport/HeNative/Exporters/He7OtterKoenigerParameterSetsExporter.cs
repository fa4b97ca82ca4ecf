/*
 * Exports Otter-König parameter set rows into the native model and keeps each set's events in step
 * with it. DoExport loads the event dataset and groups the model's existing events by parameter
 * set before running the base export. It disposes the dataset afterwards, so the insert and update
 * hooks only work during that call. Assign copies the set's fields through an He7OtterKoeniger
 * wrapper built from the row. After a set is inserted, its events are created. After a set is
 * updated, its existing model events are deleted and then all events are created again from the
 * dataset.
 */
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Defines an exporter for He7 Otter-König parameter sets. This class cannot be inherited.
    /// </summary>
    internal sealed class He7OtterKoenigerParameterSetsExporter : He7IndependentElementExporter<OtterKoenigerParametersatzDO>
    {
        /// <summary>
        /// The event dataset.
        /// </summary>
        private SpecificObjects.Parameters.OtterKoenigerEvent.He7OtterKoenigerEventDataset m_eventDataset;

        /// <summary>
        /// Existing model events are grouped by their parameter set name. The lookup is built once
        /// per export, so events created during the export are not in it.
        /// </summary>
        private ILookup<string, OtterKoenigerEreignisDO> m_existingEvents;

        /// <summary>
        /// Initializes a new instance of the <see cref="He7OtterKoenigerParameterSetsExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7OtterKoenigerParameterSetsExporter(IFogProject project)
            : base(project)
        {
            // This element's rows are the parameter sets that the base exporter iterates over.
            ExportedElement = Structure["OtterKoenigerParameterSets"];
        }

        /// <summary>
        /// Executes the export.
        /// </summary>
        /// <param name="model">The model.</param>
        protected override void DoExport(IHe7NativeObjectModel model)
        {
            m_eventDataset = new FOG.Project.HystemExtran7.SpecificObjects.Parameters.OtterKoenigerEvent.He7OtterKoenigerEventDataset(Structure);
            // The event data must be loaded before the base export, because the insert and update
            // hooks read from it.
            m_eventDataset.LoadData();
            // The lookup must exist before the base export, because OnMainItemUpdated queries it.
            m_existingEvents = model.GetList<OtterKoenigerEreignisDO>().ToLookup(groupItem => groupItem.OtterKoenigerParametersatz);

            // The base export calls Assign and the insert or update hooks for each row while the
            // dataset is still open.
            base.DoExport(model);
            m_eventDataset.Dispose();
            m_eventDataset = null;
        }

        /// <summary>
        /// Assigns the specified Otter/König parameter set with the values from the specified row.
        /// </summary>
        /// <param name="entity">The Otter/König parameter set to which the values will be assigned.</param>
        /// <param name="row">The row.</param>
        protected override void Assign(OtterKoenigerParametersatzDO entity, IRowBuffer row)
        {
            // A new wrapper is built on each call and read straight from the row.
            IHe7OtterKoeniger otterKoeniger = CreateOtterKoenigerParameterSet(row);

            entity.Kommentar = otterKoeniger.Comments;
            // Missing nullable values fall back to their type default, which is 0 for numbers,
            // false for flags and default(DateTime) for the rain start.
            entity.Wiederkehrzeit = otterKoeniger.RecurrenceInterval ?? default(double);
            entity.MaxRegendauer = otterKoeniger.MaxRainDuration ?? default(double);
            entity.Regenbeginn = otterKoeniger.BeginRain ?? default(System.DateTime);
            entity.ArtBestimmungNiederschlagshoehe =
                He7NativeDomainsConverter.GetNativeHe7OtterKoenigerMethodAssignRainAmountType(
                    otterKoeniger.MethodForRainAmountAssignment);
            entity.AnzahlBatchdateien = otterKoeniger.NumberBatchFiles;
            entity.Batchdatei = otterKoeniger.BatchFile;
            entity.Extran = otterKoeniger.ExtranParameterSetId;
            entity.Hystem = otterKoeniger.HystemParameterSetId;
            entity.KostraDatensatz = otterKoeniger.KostraParameterSetId;
            entity.Leerlaufzeit = otterKoeniger.IdleTime;
            entity.ModelldatenDatei = otterKoeniger.ModelDataFile;
            entity.ErgebnisAusgabedatei = otterKoeniger.ResultDatabase;
            entity.Bildschirmausgabe = otterKoeniger.ScreenOutput ?? default(bool);
        }

        private IHe7OtterKoeniger CreateOtterKoenigerParameterSet(IRowBuffer row)
        {
            // The wrapper reads its values from the row through ExportedElement.
            return new FOG.Project.HystemExtran7.SpecificObjects.Parameters.OtterKoeniger.He7OtterKoeniger(row, ExportedElement);
        }

        protected override void OnMainItemInserted(IHe7NativeObjectModel model, IRow row, OtterKoenigerParametersatzDO item)
        {
            // The row is wrapped again here to get the set's ID for the event lookup.
            IHe7OtterKoeniger otterKoeniger = CreateOtterKoenigerParameterSet(row);
            InsertOtterKoenigerEvents(model, otterKoeniger);
        }

        protected override void OnMainItemUpdated(IHe7NativeObjectModel model, IRow row, OtterKoenigerParametersatzDO item)
        {
            IHe7OtterKoeniger otterKoeniger = CreateOtterKoenigerParameterSet(row);
            UpdateOtterKoenigerEvents(model, otterKoeniger);
        }

        private void InsertOtterKoenigerEvents(IHe7NativeObjectModel model, IHe7OtterKoeniger otterKoeniger)
        {
            // Loads the editable event items that belong to this parameter set before they are
            // iterated below.
            m_eventDataset.InitializeEditableItemsForParent(otterKoeniger.ID);

            // Items marked as deleted are skipped, so they are not created in the model.
            foreach (var okEvent in m_eventDataset.EditableItems.WithoutDeletedItems())
            {
                this.CreateOtterKoenigerEvent(model, okEvent);
            }
        }

        private void UpdateOtterKoenigerEvents(IHe7NativeObjectModel model, IHe7OtterKoeniger otterKoeniger)
        {
            // For a set with no events in the model, the lookup yields an empty sequence and
            // nothing is deleted.
            IEnumerable<OtterKoenigerEreignisDO> existingItems = m_existingEvents[otterKoeniger.ID];
            if (existingItems != null && existingItems.Any())
            {
                foreach (OtterKoenigerEreignisDO existingEvent in existingItems)
                {
                    // Events are deleted by Name, which CreateOtterKoenigerEvent fills from the
                    // event ID.
                    model.DeleteEntity<OtterKoenigerEreignisDO>(existingEvent.Name);
                }
            }

            // Deleting first and then inserting replaces the whole event list, so the model holds
            // only the events currently in the dataset for this set.
            InsertOtterKoenigerEvents(model, otterKoeniger);
        }

        private void CreateOtterKoenigerEvent(IHe7NativeObjectModel model, IHe7OtterKoenigerEvent okEvent)
        {
            OtterKoenigerEreignisDO newEntity = model.CreateEntity<OtterKoenigerEreignisDO>();
            // Defaults are applied before the assignments below, so only fields not set here keep
            // their default values.
            newEntity.SetDefaultValues();
            newEntity.Name = okEvent.ID;
            newEntity.OtterKoenigerParametersatz = okEvent.OtterKoenigerParameterSetId;
            // A missing begin time, calculate flag, result flag or rain amount falls back to its
            // type default.
            newEntity.Beginn = okEvent.Begin ?? default(System.DateTime);
            newEntity.Berechnen = okEvent.Calculate ?? default(bool);
            newEntity.Dauer = okEvent.Duration;
            newEntity.ErgebnisVorhanden = okEvent.ResultExists ?? default(bool);
            newEntity.Nr = okEvent.Number;
            newEntity.Regensumme = okEvent.RainAmount ?? default(int);
            newEntity.Dauerstufe = okEvent.DurationPeriod;
            newEntity.Regenreihe = okEvent.RainSeries;
            newEntity.EinzelRegel = okEvent.SingleRule;
            newEntity.Kommentar = okEvent.Remark;
        }
    }
}
