/*
 * Exports parameter-set rows into native ExtranParametersatzDO entities, together with each set's
 * report curves (LaufendeAusgabe) and report diagrams (Diagrammausgabe). DoExport loads both child
 * datasets and groups the model's existing curves and diagrams by parameter set before handing
 * control to the base export loop. That loop calls Assign for each row and then OnMainItemInserted
 * or OnMainItemUpdated. Inserts create child entities from the datasets. Updates first delete the
 * children found in the lookups and then insert them again. The datasets are fields shared by
 * these callbacks and are only set while DoExport runs.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportCurves;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportDiagrams;
using FOG.Project.Objects.Row;
using Evdania.Extran.Data.DataObjects;

#endregion

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7ExtranParameterSetsExporter : He7IndependentElementExporter<ExtranParametersatzDO>
    {
        #region Private fields

        /// <summary>
        /// Report-curve dataset used by the insert and update callbacks; it is created and disposed
        /// in DoExport and is null outside it.
        /// </summary>
        private He7ReportCurveDataset m_reportCurveDataset;
        private He7ReportDiagramDataset m_reportDiagramDataset;
        /// <summary>
        /// Curves already in the model, keyed by their Parametersatz, so an update can find and
        /// remove the previous curves of a set; a key with no entries yields an empty sequence.
        /// </summary>
        private ILookup<string, LaufendeAusgabe> m_existingModelReportCurves;
        private ILookup<string, Diagrammausgabe> m_existingModelReportDiagrams;

        #endregion

        #region Constructor

        public He7ExtranParameterSetsExporter(IFogProject project)
            : base(project)
        {
            // Picks the project element whose rows this exporter reads; ExportedElement is also
            // passed to each He7Extran wrapper.
            ExportedElement = Structure["ExtranParameterSets"];
        }

        #endregion

        #region Overrides of He7NativeExporter

        protected override void DoExport(IHe7NativeObjectModel model)
        {
            // Both datasets are disposed when the block ends, including when the base export
            // throws.
            using (m_reportCurveDataset = new He7ReportCurveDataset(Structure))
            using (m_reportDiagramDataset = new He7ReportDiagramDataset(Structure))
            {
                // Data must be loaded before base.DoExport, because the callbacks fired for each
                // exported row read these datasets.
                m_reportCurveDataset.LoadData();
                m_reportDiagramDataset.LoadData();

                // The lookups are built once, before any row is exported, so they hold the model's
                // state before this run; children created during the export are not in them.
                m_existingModelReportCurves =
                    model.GetList<LaufendeAusgabe>().ToLookup(groupItem => groupItem.Parametersatz);
                m_existingModelReportDiagrams =
                    model.GetList<Diagrammausgabe>().ToLookup(groupItem => groupItem.Parametersatz);

                base.DoExport(model);
            }

            // Clearing the fields afterwards keeps the disposed datasets from being reached
            // through them.
            m_reportCurveDataset = null;
            m_reportDiagramDataset = null;
        }

        protected override void Assign(ExtranParametersatzDO entity, IRowBuffer row)
        {
            // Wraps the row so its fields can be read as typed properties; the entity is filled
            // from this wrapper.
            IHe7Extran extran = CreateExtranParameterSet(row);

            entity.Kommentar = extran.Comments;
            entity.Bildschirmausgabe = extran.Report.ScreenOutput;
            entity.ErgebnisAusgabedatei = extran.Report.ResultsFile;

            entity.Anwendername = extran.UserName;
            entity.Kommentar1 = extran.Comments1;
            entity.Kommentar2 = extran.Comments2;
            // Missing dates are stored as DateTime.MinValue rather than left empty.
            entity.SimulationAnfang = extran.SimulationStart ?? DateTime.MinValue;
            entity.SimulationEnde = extran.SimulationEnd ?? DateTime.MinValue;
            entity.Gruppe = extran.GroupId;
            entity.TrockenwetterEingabedatei = extran.DryWeather.DryWeatherInputFile;
            entity.TrockenwetterAusgabedatei = extran.DryWeather.DryWeatherOutputFile;
            // A missing subnet output path becomes an empty string.
            entity.TeilnetzAusgabedatei = extran.Wave.SubnetOutputFile ?? string.Empty;
            entity.BerichtAnfang = extran.Report.ReportStart ?? DateTime.MinValue;
            entity.BerichtEnde = extran.Report.ReportEnd ?? DateTime.MinValue;
            entity.Wasserrueckfuehrung = extran.ReturnOverflow;
            entity.UeberspringeStabilenZustand = extran.SkipStableState;
            entity.VariablerZeitschritt = extran.VariableTimeStep;
            entity.CourantFaktor = extran.CourantFactor;
            entity.MinimalerZeitschritt = extran.MinSimulationTimeStep;
            entity.ZeitschrittRohrverlaengerung = extran.TimeStepPipeExtension;
            entity.Verdunstung = extran.EvaporationId;
            // The percentage is stored as a fraction, so 25 becomes 0.25; with no value the field
            // stays null.
            entity.ZuflussanteilSchachtUnten =
                extran.DryWeather.PortionInflowToManhole.HasValue
                    ? extran.DryWeather.PortionInflowToManhole / 100.0
                    : (double?) null;

            entity.SimulationZeitschritt = extran.SimulationTimeStep;
            entity.BerichtZeitschritt = extran.Report.ReportTimeStep;
            entity.TrockenwetterzuflussJa = extran.IncludeDryWeatherComputation;
            entity.OhneZeitmuster = extran.IgnoreTimePatterns;
            entity.NurTrockenwetterzufluss = extran.OnlyDryWeatherComputation;
            entity.Mindesthaltungslaenge = extran.MinPipeLength;
            entity.GueteSimulation = extran.IsQualitySimulation;
            entity.TeilnetzausgabeAnfang = extran.Wave.SubnetOutputStart ?? DateTime.MinValue;
            // The subnet time step is taken as seconds, so 60 becomes a one-minute TimeSpan.
            entity.TeilnetzausgabeZeitschritt =
                TimeSpan.FromSeconds(extran.Wave.SubnetOutputTimeStep);

            entity.NurTrockenwetterInit = extran.DryWeather.DryWeatherInitOnly;
            entity.KompletteAusgabe = extran.AllCurves;
            entity.FinalHotStart = extran.Report.FinalHotStart;
            entity.TWIdealePumpen = extran.DryWeather.DryWeatherIdealPumps;
            entity.TWKonstanteZeitschritte = extran.DryWeather.DryWeatherConstantTimeSteps;
            entity.TWMinDurchflussaenderung = extran.DryWeather.DryWeatherMinFlowChange;
            entity.TWVorlauf = extran.DryWeather.DryWeatherDuration;
            entity.TWZeitschritt = TimeSpan.FromSeconds(extran.DryWeather.DryWeatherTimeStep);
            entity.TWMitAbbruchkriterien = extran.DryWeather.DryWeatherWithAbortCriteria;
            entity.HystemParametersatz = extran.HystemParameterSetId;
            entity.KombinierterRechenlauf = extran.ParallelHystemCalculation;
            entity.KeineWelleNachErgebnisDB = extran.NoWaveOutput;
            entity.Schachtueberstauflaeche =
                He7NativeDomainsConverter.GetNativeHe7ManholeOverflowAreaType(
                    extran.ManholeOverflowAreaType);
            entity.GlobaleSchachtueberstauflaeche = extran.GlobalManholeOverflowArea;
            entity.PreissmannSlot = extran.PressmannSlot;

            // A new list is assigned on every call, so wave files from an earlier assignment are
            // not kept; entries with a null or empty path are skipped.
            entity.Wellendatei = new List<string>();

            foreach (IHe7WaveFile waveFile in extran.Wave.WaveFiles.Where(
                         waveFile => !string.IsNullOrEmpty(waveFile.FilePath)))
            {
                entity.Wellendatei.Add(waveFile.FilePath);
            }

            entity.Teilnetzelemente = extran.Wave.WaveSelectedElements
                .Select(selectedElement => selectedElement.ItemId).ToList();
            // Fallbacks when the row has no value: damping defaults to true, iterations to 7, and
            // the elevation difference to 0.0015.
            entity.DaempfungBeschleunigung2 = extran.ModerationAccelerationTerms2 ?? true;
            entity.Schachtoberflaechenberechnung =
                He7NativeDomainsConverter.GetNativeManholeSurfaceCalculationMethod(
                    extran.ManholeSurfaceCalculationMethod);
            entity.GlobaleSchachtoberflaeche = extran.GlobalManholeSurfaceArea;
            entity.MaxEinstauiterationen = extran.MaximumFillingIterations ?? 7;
            entity.HoehendifferenzEinstauiteration =
                extran.MaxElevationDifferenceFillingIteration ?? 0.0015;
            entity.GrenzabflussKriterium =
                He7NativeDomainsConverter.GetNativeCriticalFlowCriterionMethod(
                    extran.CriticalFlowCriterionMethod);
            entity.Wandschubspannung = extran.PollutionLoadCalculation;
            entity.MessdatenSteuernElemente = extran.MeasurementDataControlElements;
        }

        private IHe7Extran CreateExtranParameterSet(IRowBuffer row)
        {
            // Each call creates a new wrapper over the given row; nothing is cached between calls.
            return new SpecificObjects.Parameters.Extran.He7Extran(row, ExportedElement);
        }

        protected override void OnMainItemInserted(
            IHe7NativeObjectModel model,
            IRow row,
            ExtranParametersatzDO modelExtran)
        {
            // The wrapper for the stored row supplies the parent used to select this set's curves
            // and diagrams.
            IHe7Extran extran = CreateExtranParameterSet(row);

            InsertReportCurves(model, extran);
            InsertReportDiagrams(model, extran);
        }

        private void InsertReportCurves(IHe7NativeObjectModel model, IHe7Extran extran)
        {
            // The dataset is prepared for this parameter set before its editable items are read;
            // WithoutDeletedItems leaves out items flagged as deleted.
            m_reportCurveDataset.InitializeEditableItemsForParent(extran);

            foreach (IHe7ReportCurve reportCurve in m_reportCurveDataset.EditableItems
                         .WithoutDeletedItems())
            {
                // The return value is not needed: CreateEntity already places the new curve in the
                // model.
                CreateModelReportCurve(model, reportCurve);
            }
        }

        private void InsertReportDiagrams(IHe7NativeObjectModel model, IHe7Extran extran)
        {
            m_reportDiagramDataset.InitializeEditableItemsForParent(extran);

            foreach (IHe7ReportDiagram reportDiagram in m_reportDiagramDataset.EditableItems
                         .WithoutDeletedItems())
            {
                CreateModelReportDiagram(model, reportDiagram);
            }
        }

        protected override void OnMainItemUpdated(
            IHe7NativeObjectModel model,
            IRow row,
            ExtranParametersatzDO modelExtran)
        {
            IHe7Extran extran = CreateExtranParameterSet(row);

            UpdateReportCurves(model, extran);
            UpdateReportDiagrams(model, extran);
        }

        private void UpdateReportCurves(IHe7NativeObjectModel model, IHe7Extran extran)
        {
            // Curves are replaced rather than merged: every curve of this set found in the lookup
            // is deleted, then the current ones are inserted.
            IEnumerable<LaufendeAusgabe> laufendeAusgabeList =
                m_existingModelReportCurves[extran.ID];

            // A set with no earlier curves gives an empty sequence, so nothing is deleted and only
            // the insert runs.
            if ((laufendeAusgabeList != null) && laufendeAusgabeList.Any())
            {
                foreach (
                    LaufendeAusgabe laufendeAusgabe in laufendeAusgabeList)
                {
                    // Entities are deleted by their Name, the same value CreateModelReportCurve
                    // sets from the item name.
                    model.DeleteEntity<LaufendeAusgabe>(laufendeAusgabe.Name);
                }
            }

            InsertReportCurves(model, extran);
        }

        private void UpdateReportDiagrams(IHe7NativeObjectModel model, IHe7Extran extran)
        {
            IEnumerable<Diagrammausgabe> diagrammAusgabeList =
                m_existingModelReportDiagrams[extran.ID];

            if ((diagrammAusgabeList != null) && diagrammAusgabeList.Any())
            {
                foreach (
                    Diagrammausgabe diagrammAusgabe in diagrammAusgabeList)
                {
                    model.DeleteEntity<Diagrammausgabe>(diagrammAusgabe.Name);
                }
            }

            InsertReportDiagrams(model, extran);
        }

        /// <summary>
        /// The entity is created through the model, then given default values before the three
        /// mapped fields, so those fields are not overwritten by the defaults.
        /// </summary>
        private LaufendeAusgabe CreateModelReportCurve(
            IHe7NativeObjectModel model,
            IHe7ReportCurve reportCurve)
        {
            LaufendeAusgabe newEntity = model.CreateEntity<LaufendeAusgabe>();
            newEntity.SetDefaultValues();

            newEntity.Parametersatz = reportCurve.ParameterSetId;
            newEntity.Name = reportCurve.ItemName;
            newEntity.IstKnoten = reportCurve.IsNode;

            return newEntity;
        }

        /// <summary>
        /// Same pattern as CreateModelReportCurve: create in the model, apply defaults, then set
        /// the set id, name and node flag.
        /// </summary>
        private Diagrammausgabe CreateModelReportDiagram(
            IHe7NativeObjectModel model,
            IHe7ReportDiagram reportDiagram)
        {
            Diagrammausgabe newEntity = model.CreateEntity<Diagrammausgabe>();
            newEntity.SetDefaultValues();

            newEntity.Parametersatz = reportDiagram.ParameterSetId;
            newEntity.Name = reportDiagram.ItemName;
            newEntity.IstKnoten = reportDiagram.IsNode;

            return newEntity;
        }

        #endregion
    }
}
