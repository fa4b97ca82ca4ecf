/*
 * Copies long-term parameter sets from the geodatabase element "LangzeitParameterSets" into native
 * LangzeitParametersatzDO entities and rebuilds each set's event records. DoExport loads the event
 * dataset and a snapshot of the model's existing events grouped by parent set, runs the base
 * export, and then disposes the dataset. An inserted set gets its current non-deleted events
 * created; an updated set first has its old events deleted by name and then recreated. Most
 * missing numbers, dates and flags are replaced by fixed defaults before they reach the model.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Langzeit;
using FOG.Project.Objects.Row;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Export the LongtimeParameterSets.
    /// </summary>
    internal sealed class He7LangzeitParameterSetExporter :
            He7IndependentElementExporter<LangzeitParametersatzDO>
    {
        #region Fields

        /// <summary>
        /// Lives only for one DoExport call; the insert and update hooks read from it, so they
        /// depend on DoExport having loaded it first.
        /// </summary>
        private He7LangzeitEventDataset m_eventDataset;
        /// <summary>
        /// Model events grouped by their parent parameter set and captured before the base export;
        /// events added during the run are not in it.
        /// </summary>
        private ILookup<string, LangzeitEreignisseDO> m_existingEvents;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes an instance of <see cref="He7LangzeitParameterSetExporter"/>.
        /// </summary>
        /// <param name="project">The <see cref="IFogProject"/>.</param>
        public He7LangzeitParameterSetExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["LangzeitParameterSets"];
        }

        #endregion

        #region Implementation

        protected override void DoExport(IHe7NativeObjectModel model)
        {
            // Set up before base.DoExport, because the per-row hooks it reaches use both the
            // dataset and the lookup.
            m_eventDataset = new He7LangzeitEventDataset(Structure);
            m_eventDataset.LoadData();

            m_existingEvents = model.GetList<LangzeitEreignisseDO>()
                                    .ToLookup(groupItem => groupItem.LangzeitParametersatz);

            base.DoExport(model);

            // Disposed after all rows are processed, and the field is nulled so a later call must
            // load it again.
            m_eventDataset.Dispose();
            m_eventDataset = null;
        }

        protected override void Assign(
            LangzeitParametersatzDO entity,
            IRowBuffer row)
        {
            var parameterSet = CreateLangzeitParameterSet(row);

            // Choice fields go through He7NativeDomainsConverter, while numbers fall back to fixed
            // defaults: for example, a missing KOSTRA rain duration becomes 120, the dry-weather
            // count 24, the interval 1 and the dry equivalent 0.1.
            entity.Art = He7NativeDomainsConverter.GetNativeELangzeitArt(parameterSet.Type);
            entity.ArtAuswertung = He7NativeDomainsConverter.GetNativeELangzeitArtAuswertung(parameterSet.EvaluationType);
            entity.ArtEreignisauswahl = He7NativeDomainsConverter.GetNativeELangzeitArtEreignisauswahl(parameterSet.EventSelectionType);
            entity.ArtSchachtUeberstauvolumen = He7NativeDomainsConverter.GetNativeELangzeitArtSchachtUeberstauvolumen(parameterSet.ManholeOverflowVolumeType);
            entity.KostraRegendauer = parameterSet.KostraRainDuration ?? 120;
            entity.MindestWiederkehrzeit = parameterSet.MinimumRecurrenceInterval ?? 1D;
            entity.Mindestregensumme = parameterSet.MinimumRainAmount ?? 0D;
            entity.NachweisIsybau2001 = He7NativeDomainsConverter.GetNativeELangzeitNachweis2001(parameterSet.EvidenceIsybau2001);
            entity.NachweisIsybau2006 = He7NativeDomainsConverter.GetNativeELangzeitNachweis2006(parameterSet.EvidenceIsybau2006);
            entity.Regenreihe = parameterSet.RainSeries;
            entity.TWAnzahl = parameterSet.DryWeatherCount ?? 24;
            entity.TWIntervall = parameterSet.DryWeatherInterval ?? 1;
            entity.TWRegelserie = parameterSet.DryWeatherNormSeries ?? false;
            entity.TWTrockenserie = parameterSet.DryWeatherDrySeries ?? false;
            entity.Trockenaequivalent = parameterSet.DryEquivalent ?? 0.1;
            entity.KostraRegendauer = parameterSet.KostraRainDuration ?? 120;
            // These lines set KostraRegendauer and MindestWiederkehrzeit a second time, and the
            // later values win: the duration default is 120 both times, but a missing recurrence
            // interval ends as 0.0, not 1.
            entity.MindestWiederkehrzeit = parameterSet.MinimumRecurrenceInterval ?? 0.0;
            // DryPeriod is read as minutes: 90 gives a TimeSpan of 1 h 30 min, and a missing value
            // gives zero.
            entity.Trockenzeit = TimeSpan.FromMinutes(parameterSet.DryPeriod ?? 0.0);
            // A missing overflow frequency becomes 0.5, and a missing allowed manhole overflow
            // volume becomes 1.
            entity.Ueberstauhaeufigkeit = parameterSet.OverflowFrequency ?? 0.5;
            entity.ZulSchachtueberstauvolumen = parameterSet.AllowedManholeOverflowVolume ?? 1D;
            entity.Hystem = parameterSet.Hystem;
            entity.Extran = parameterSet.Extran;
            entity.Zebev = parameterSet.Zebev;
            entity.Leerlaufzeit = parameterSet.IdleTime ?? 0;
            entity.Batchdatei = parameterSet.BatchFile;
            entity.ErgebnisAusgabedatei = parameterSet.ResultFile;
            entity.KostraDatensatz = parameterSet.KostraDataSet;
            // A missing rain begin or end becomes DateTime.MinValue, and missing effective rain,
            // batch-file count and idle time become 0.
            entity.RegenBeginn = parameterSet.RainBegin ?? DateTime.MinValue;
            entity.RegenEnde = parameterSet.RainEnd ?? DateTime.MinValue;
            entity.Effektivregen = parameterSet.EffectiveRain ?? 0D;
            entity.ArtRelevanterWert = He7NativeDomainsConverter.GetNativeELangzeitRelevanterWert(parameterSet.RelevantValue);
            entity.ArtUeberregnung = He7NativeDomainsConverter.GetNativeELangzeitArtUeberregnung(parameterSet.ModelRainType);
            entity.JahreRegenreihe = parameterSet.YearRainSeries;
            entity.AnzahlBatchdateien = parameterSet.NumberOfBatchFiles ?? 0;
            entity.ModelldatenDatei = parameterSet.ModelDataFile;
            entity.Bildschirmausgabe = parameterSet.ScreenOutput ?? false;
            entity.Kommentar = parameterSet.Remark;

            // The value is narrowed to int and then cast to the enum, so the enum gets the member
            // with that underlying number; a missing value maps to the member whose value is 2.
            entity.ArtBagatellgrenzeUeberstau = (Evdania.Extran.Simulation.ESchachtBagatellgrenzeUeberstau)(int)(parameterSet.TypeThresholdIgnoreOverflow ?? 2);
            entity.BagatellgrenzeUeberstau = parameterSet.ThresholdIgnoreOverflow ?? 0.0;
            entity.UseOwnTimePeriod = parameterSet.UseOwnTimePeriod ?? false;
        }

        /// <summary>
        /// Builds a new He7Langzeit view over the row on each call, so Assign and each hook read
        /// the row on their own.
        /// </summary>
        private IHe7Langzeit CreateLangzeitParameterSet(IRowBuffer row)
        {
            return new He7Langzeit(row,
                                   ExportedElement);
        }

        protected override void OnMainItemInserted(IHe7NativeObjectModel model,
                                                   IRow row,
                                                   LangzeitParametersatzDO item)
        {
            // Re-reads the row so the events can be picked by the set's ID.
            var parameterSet = CreateLangzeitParameterSet(row);

            InsertEvents(model,
                         parameterSet);
        }

        protected override void OnMainItemUpdated(IHe7NativeObjectModel model,
                                                  IRow row,
                                                  LangzeitParametersatzDO item)
        {
            var parameterSet = CreateLangzeitParameterSet(row);

            UpdateEvents(model,
                         parameterSet);
        }

        /// <summary>
        /// The lookup entry is checked with Contains before it is read, so a set with no earlier
        /// events goes straight to insertion.
        /// </summary>
        private void UpdateEvents(IHe7NativeObjectModel model, IHe7Langzeit parameterSet)
        {
            // Delete all exising events with the parent id.
            if (m_existingEvents.Contains(parameterSet.ID))
            {
                // ToList copies the group before any deletion; events are named after their IDs in
                // CreateEvent, so deleting by Name removes them.
                var exisitingEvents = m_existingEvents[parameterSet.ID].ToList();
                
                if (exisitingEvents.Any())
                {
                    foreach (var existingEvent in exisitingEvents)
                    {
                        model.DeleteEntity<LangzeitEreignisseDO>(existingEvent.Name);
                    }
                }
            }
           
            // Recreate from the dataset so the model ends up with this set's current events.
            InsertEvents(model, parameterSet);
        }
        
        private void InsertEvents(IHe7NativeObjectModel model,
                                  IHe7Langzeit parameterSet)
        {
            // Events are selected by the parent ID alone, with no auxiliary lists, and items
            // marked as deleted are skipped in the loop.
            m_eventDataset.InitializeEditableItemsForParent(parameterSet.ID);

            foreach (var lzEvent in m_eventDataset.EditableItems.WithoutDeletedItems())
            {
                CreateEvent(model,
                            lzEvent);
            }   
        }

        private void CreateEvent(
            IHe7NativeObjectModel model,
            IHe7LangzeitEvent lzEvent)
        {
            // The event is tied to its set only through LangzeitParameterSetId; SetDefaultValues
            // runs first so fields not set here keep the model defaults.
            var modelEvent = model.CreateEntity<LangzeitEreignisseDO>();
            
            modelEvent.SetDefaultValues();
            // The event ID becomes its Name, which UpdateEvents later uses for deletion.
            modelEvent.Name = lzEvent.ID;
            modelEvent.LangzeitParametersatz = lzEvent.LangzeitParameterSetId;
            modelEvent.Regenspende = lzEvent.UnitAreaRainfallRate ?? 0D;
            modelEvent.Regensumme = lzEvent.RainAmount ?? 0D;
            modelEvent.Beginn = lzEvent.Begin ?? DateTime.MinValue;
            // Duration, SingleRule, RainSeries and Remark are copied unchanged; a missing rain
            // intensity, amount, frequency or number becomes 0, missing flags become false, and a
            // missing begin becomes DateTime.MinValue.
            modelEvent.Dauer = lzEvent.Duration;
            modelEvent.Haeufigkeit = lzEvent.Frequency ?? 0D;
            modelEvent.Berechnen = lzEvent.Calculate ?? false;
            modelEvent.ErgebnisVorhanden = lzEvent.ResultExists ?? false;
            modelEvent.Nr = lzEvent.Number ?? 0;
            modelEvent.EinzelRegel = lzEvent.SingleRule;
            modelEvent.Regenreihe = lzEvent.RainSeries;
            modelEvent.Kommentar = lzEvent.Remark;
            // Fifteen rain amounts and fifteen recurrence intervals, one of each per suffix from 5
            // to 1440, each become 0 when missing.
            modelEvent.Regensumme5 = lzEvent.RainAmount5 ?? 0;
            modelEvent.Regensumme10 = lzEvent.RainAmount10 ?? 0;
            modelEvent.Regensumme15 = lzEvent.RainAmount15 ?? 0;
            modelEvent.Regensumme20 = lzEvent.RainAmount20 ?? 0;
            modelEvent.Regensumme30 = lzEvent.RainAmount30 ?? 0;
            modelEvent.Regensumme45 = lzEvent.RainAmount45 ?? 0;
            modelEvent.Regensumme60 = lzEvent.RainAmount60 ?? 0;
            modelEvent.Regensumme90 = lzEvent.RainAmount90 ?? 0;
            modelEvent.Regensumme120 = lzEvent.RainAmount120 ?? 0;
            modelEvent.Regensumme180 = lzEvent.RainAmount180 ?? 0;
            modelEvent.Regensumme240 = lzEvent.RainAmount240 ?? 0;
            modelEvent.Regensumme360 = lzEvent.RainAmount360 ?? 0;
            modelEvent.Regensumme480 = lzEvent.RainAmount480 ?? 0;
            modelEvent.Regensumme720 = lzEvent.RainAmount720 ?? 0;
            modelEvent.Regensumme1440 = lzEvent.RainAmount1440 ?? 0;
            modelEvent.Wiederkehrzeit5 = lzEvent.RecurrenceInterval5 ?? 0;
            modelEvent.Wiederkehrzeit10 = lzEvent.RecurrenceInterval10 ?? 0;
            modelEvent.Wiederkehrzeit15 = lzEvent.RecurrenceInterval15 ?? 0;
            modelEvent.Wiederkehrzeit20 = lzEvent.RecurrenceInterval20 ?? 0;
            modelEvent.Wiederkehrzeit30 = lzEvent.RecurrenceInterval30 ?? 0;
            modelEvent.Wiederkehrzeit45 = lzEvent.RecurrenceInterval45 ?? 0;
            modelEvent.Wiederkehrzeit60 = lzEvent.RecurrenceInterval60 ?? 0;
            modelEvent.Wiederkehrzeit90 = lzEvent.RecurrenceInterval90 ?? 0;
            modelEvent.Wiederkehrzeit120 = lzEvent.RecurrenceInterval120 ?? 0;
            modelEvent.Wiederkehrzeit180 = lzEvent.RecurrenceInterval180 ?? 0;
            modelEvent.Wiederkehrzeit240 = lzEvent.RecurrenceInterval240 ?? 0;
            modelEvent.Wiederkehrzeit360 = lzEvent.RecurrenceInterval360 ?? 0;
            modelEvent.Wiederkehrzeit480 = lzEvent.RecurrenceInterval480 ?? 0;
            modelEvent.Wiederkehrzeit720 = lzEvent.RecurrenceInterval720 ?? 0;
            modelEvent.Wiederkehrzeit1440 = lzEvent.RecurrenceInterval1440 ?? 0;
        }
        #endregion
    }
}
