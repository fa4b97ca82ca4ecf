/*
 * Imports long-term simulation parameter sets from the native model into the LangzeitParameterSets
 * table and replaces each set's events in a separate event dataset. DoImport loads the event
 * dataset, runs the base import, then saves and disposes it, so the dataset field is only valid
 * during that call. Assign copies each entity's values onto a new row object, writes it into the
 * given row buffer and then calls AddEvents. AddEvents removes the set's existing events and adds
 * one new item per model event. ClearTable also empties the LangzeitEvent table.
 */
#region Using Directives

using System;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Langzeit;
using FOG.Project.Objects.Row;
using FOG.Project.Objects.RowDataset;

#endregion

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7LangzeitParameterSetsImporter : He7SingleElementCenteredSectionImporter<LangzeitParametersatzDO>
    {
        #region Fields

        /// <summary>
        /// Non-null only inside DoImport; AddEvents, reached from Assign, collects event items in
        /// it, and all their changes are saved in one step after the base import.
        /// </summary>
        private He7LangzeitEventDataset m_eventDataset;

        #endregion

        #region Constructor

        public He7LangzeitParameterSetsImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["LangzeitParameterSets"];
        }

        #endregion

        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            base.ClearTable(model);

            // Events live in the LangzeitEvent table, which this importer also writes, so it is
            // emptied alongside the base table.
            GdbUtils.ClearTable(Structure["LangzeitEvent"].ESRITable);
        }

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            m_eventDataset = new He7LangzeitEventDataset(Structure);
            // Loaded before base.DoImport because AddEvents works on its items for every imported
            // set.
            m_eventDataset.LoadData();

            base.DoImport(model);

            // Saving happens once after all sets are assigned; Dispose and the null reset keep the
            // dataset from being carried into a later import.
            m_eventDataset.SaveData();
            m_eventDataset.Dispose();
            m_eventDataset = null;
        }

        protected override void Assign(LangzeitParametersatzDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            //  create
            IHe7Langzeit langzeit = CreateLangzeitParameterSet(row);

            //  assign copied properties
			langzeit.AssignId(entity.Name);

			langzeit.Type = He7NativeDomainsConverter.GetHeLangzeitType(entity.Art);
			langzeit.AllowedManholeOverflowVolume = entity.ZulSchachtueberstauvolumen;
			langzeit.DryEquivalent = entity.Trockenaequivalent;
			// Trockenzeit is stored as its total minutes, fractions included, e.g. 2 hours 30
			// minutes becomes 150.0 and 90 seconds becomes 1.5.
			langzeit.DryPeriod = entity.Trockenzeit.TotalMinutes;
			langzeit.DryWeatherCount = entity.TWAnzahl;
			langzeit.DryWeatherNormSeries = entity.TWRegelserie;
			langzeit.DryWeatherDrySeries = entity.TWTrockenserie;
			langzeit.DryWeatherInterval = entity.TWIntervall;
			langzeit.DryWeatherNormSeries = entity.TWRegelserie;
			// Enumerated native settings are translated by He7NativeDomainsConverter, one method
			// per domain, while plain values are copied as they are.
			langzeit.EvaluationType = He7NativeDomainsConverter.GetHeLangzeitEvaluationType(entity.ArtAuswertung);
			langzeit.EventSelectionType = He7NativeDomainsConverter.GetHeLangzeitEventSectionType(entity.ArtEreignisauswahl);
			langzeit.EvidenceIsybau2001 = He7NativeDomainsConverter.GetHeLangzeitEvidenceIsybau2001(entity.NachweisIsybau2001);
			langzeit.EvidenceIsybau2006 = He7NativeDomainsConverter.GetHeLangzeitEvidenceIsybau2006(entity.NachweisIsybau2006);
			langzeit.KostraRainDuration = entity.KostraRegendauer;
			langzeit.ManholeOverflowVolumeType = He7NativeDomainsConverter.GetHeLangzeitManholeOverflowVolumeType(
					entity.ArtSchachtUeberstauvolumen);
			langzeit.MinimumRainAmount = entity.Mindestregensumme;
			langzeit.MinimumRecurrenceInterval = entity.MindestWiederkehrzeit;
			langzeit.OverflowFrequency = entity.Ueberstauhaeufigkeit;
			langzeit.Zebev = entity.Zebev;
			langzeit.Extran = entity.Extran;
			langzeit.Hystem = entity.Hystem;
			langzeit.RainSeries = entity.Regenreihe;
			langzeit.IdleTime = entity.Leerlaufzeit;
			langzeit.BatchFile = entity.Batchdatei;
			langzeit.ResultFile = entity.ErgebnisAusgabedatei;
			langzeit.KostraDataSet = entity.KostraDatensatz;
			langzeit.RainBegin = entity.RegenBeginn;
			langzeit.RainEnd = entity.RegenEnde;
			langzeit.EffectiveRain = Convert.ToDouble(entity.Effektivregen);
			langzeit.RelevantValue = He7NativeDomainsConverter.GetHeLangzeitRelevantValue(entity.ArtRelevanterWert);
			langzeit.ModelRainType = He7NativeDomainsConverter.GetHeLangzeitModelRainType(entity.ArtUeberregnung);
			langzeit.YearRainSeries = entity.JahreRegenreihe;
			langzeit.NumberOfBatchFiles = entity.AnzahlBatchdateien;
			langzeit.ModelDataFile = entity.ModelldatenDatei;
			langzeit.ScreenOutput = entity.Bildschirmausgabe;
			langzeit.Remark = entity.Kommentar;
			// The overflow-threshold type is narrowed to short by an explicit cast, while the
			// threshold itself is copied without conversion.
			langzeit.TypeThresholdIgnoreOverflow = (short)entity.ArtBagatellgrenzeUeberstau;
			langzeit.ThresholdIgnoreOverflow = entity.BagatellgrenzeUeberstau;
			langzeit.UseOwnTimePeriod = entity.UseOwnTimePeriod;

			//  save changes to row buffer
            langzeit.Row.ToRowBuffer(row);

            //  add event rows
            AddEvents(entity, langzeit);
        }

        private IHe7Langzeit CreateLangzeitParameterSet(ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            // A fresh row of the target element backs the He7Langzeit object; its values reach the
            // buffer only through ToRowBuffer in Assign.
            return new He7Langzeit(this.ElementToImportInto.CreateNewRow());
        }

        private void AddEvents(LangzeitParametersatzDO mainEntity, IHe7Langzeit parameterSet)
        {
            // Called after the row buffer is filled; the parent key for the events is the set's
            // Name.
            m_eventDataset.InitializeEditableItemsForParent(parameterSet.Name);
            // Existing events of this parent are removed first, so the model's event list replaces
            // them rather than being merged with them.
            m_eventDataset.EditableItems.RemoveAll();

            EvdaniaBindingList<LangzeitEreignisseDO> mainEntityEvents =  mainEntity.GetEreignisListe();

            // A null or empty event list still ends with the same ReconcileEditableItems call as
            // the full path, after the RemoveAll above.
            if (mainEntityEvents==null || !mainEntityEvents.Any())
            {
                m_eventDataset.ReconcileEditableItems();

                return;
            }

            foreach (LangzeitEreignisseDO entity in mainEntityEvents)
            {
                // Each model event becomes a new item from the dataset; it joins EditableItems
                // only through the Add at the end of the loop body.
                IHe7LangzeitEvent he7Event = m_eventDataset.CreateNewItem();
                he7Event.AssignId(entity.Name);

                // The parent id is taken from the event's own LangzeitParametersatz field, not
                // from the parameter set passed in.
                he7Event.LangzeitParameterSetId = entity.LangzeitParametersatz;
                he7Event.UnitAreaRainfallRate = entity.Regenspende;
                he7Event.RainAmount = entity.Regensumme;
                he7Event.Begin = entity.Beginn;
                he7Event.Duration = entity.Dauer;
                he7Event.Frequency = entity.Haeufigkeit;
                he7Event.Calculate = entity.Berechnen;
                he7Event.ResultExists = entity.ErgebnisVorhanden;
                he7Event.Number = entity.Nr;
                he7Event.SingleRule = entity.EinzelRegel;
                he7Event.RainSeries = entity.Regenreihe;
                he7Event.Remark = entity.Kommentar;
                // Rain amounts and recurrence intervals come in fifteen matching durations, from 5
                // to 1440, each copied one to one.
                he7Event.RainAmount5 = entity.Regensumme5;
                he7Event.RainAmount10 = entity.Regensumme10;
                he7Event.RainAmount15 = entity.Regensumme15;
                he7Event.RainAmount20 = entity.Regensumme20;
                he7Event.RainAmount30 = entity.Regensumme30;
                he7Event.RainAmount45 = entity.Regensumme45;
                he7Event.RainAmount60 = entity.Regensumme60;
                he7Event.RainAmount90 = entity.Regensumme90;
                he7Event.RainAmount120 = entity.Regensumme120;
                he7Event.RainAmount180 = entity.Regensumme180;
                he7Event.RainAmount240 = entity.Regensumme240;
                he7Event.RainAmount360 = entity.Regensumme360;
                he7Event.RainAmount480 = entity.Regensumme480;
                he7Event.RainAmount720 = entity.Regensumme720;
                he7Event.RainAmount1440 = entity.Regensumme1440;
                he7Event.RecurrenceInterval5 = entity.Wiederkehrzeit5;
                he7Event.RecurrenceInterval10 = entity.Wiederkehrzeit10;
                he7Event.RecurrenceInterval15 = entity.Wiederkehrzeit15;
                he7Event.RecurrenceInterval20 = entity.Wiederkehrzeit20;
                he7Event.RecurrenceInterval30 = entity.Wiederkehrzeit30;
                he7Event.RecurrenceInterval45 = entity.Wiederkehrzeit45;
                he7Event.RecurrenceInterval60 = entity.Wiederkehrzeit60;
                he7Event.RecurrenceInterval90 = entity.Wiederkehrzeit90;
                he7Event.RecurrenceInterval120 = entity.Wiederkehrzeit120;
                he7Event.RecurrenceInterval180 = entity.Wiederkehrzeit180;
                he7Event.RecurrenceInterval240 = entity.Wiederkehrzeit240;
                he7Event.RecurrenceInterval360 = entity.Wiederkehrzeit360;
                he7Event.RecurrenceInterval480 = entity.Wiederkehrzeit480;
                he7Event.RecurrenceInterval720 = entity.Wiederkehrzeit720;
                he7Event.RecurrenceInterval1440 = entity.Wiederkehrzeit1440;

                m_eventDataset.EditableItems.Add(he7Event);
            }

            // Reconciliation happens once per parameter set, after all of its events were added.
            m_eventDataset.ReconcileEditableItems();
        }
    }
}
