/*
 * Imports Extran parameter sets from the native object model into the "ExtranParameterSets" table
 * and rebuilds each set's report curve and report diagram child rows. ClearTable empties the
 * parameter set table and both child tables together. DoImport loads the two child datasets and
 * groups the model's LaufendeAusgabe and Diagrammausgabe items by their Parametersatz key. It then
 * runs the base import, which calls Assign for each entity, and afterwards saves, disposes and
 * nulls the datasets and lookups. Assign and its helpers therefore depend on state that is set
 * only while DoImport runs.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportCurves;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ReportDiagrams;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal class He7ExtranParameterSetsImporter : He7SingleElementCenteredSectionImporter<ExtranParametersatzDO>
    {
        /// <summary>
        /// Child datasets, created and loaded at the start of each DoImport and set back to null at
        /// its end, so they are null outside an import run.
        /// </summary>
        private He7ReportCurveDataset m_reportCurveDataset;
        private He7ReportDiagramDataset m_reportDiagramDataset;
        /// <summary>
        /// Child items keyed by parameter set name; indexing a key with no entries yields an empty
        /// sequence rather than throwing, so the Add helpers can index any ID directly.
        /// </summary>
        private ILookup<string, LaufendeAusgabe> m_reportCurvesByParameterSet;
        private ILookup<string, Diagrammausgabe> m_reportDiagramsByParameterSet;

        public He7ExtranParameterSetsImporter(IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = Structure["ExtranParameterSets"];
        }

        /// <summary>
        /// Besides the base table, the ReportCurves and ReportDiagrams tables are emptied so the
        /// parameter sets and their child rows are cleared together.
        /// </summary>
        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            base.ClearTable(model);
            Structure["ReportCurves"].ESRITable.ClearTable();
            Structure["ReportDiagrams"].ESRITable.ClearTable();
        }

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            // Both datasets must be loaded before base.DoImport, because every Assign call reads
            // and edits them through AddReportCurves and AddReportDiagrams.
            m_reportCurveDataset = new He7ReportCurveDataset(Structure);
            m_reportDiagramDataset = new He7ReportDiagramDataset(Structure);
            m_reportCurveDataset.LoadData();
            m_reportDiagramDataset.LoadData();

            // Lookups are built once per import so each parameter set finds its children by key
            // instead of rescanning the whole list; matching uses the default string comparer, so
            // a key must equal extran.ID exactly, including case.
            m_reportCurvesByParameterSet =
                model.GetList<LaufendeAusgabe>().ToLookup(item => item.Parametersatz);
            m_reportDiagramsByParameterSet =
                model.GetList<Diagrammausgabe>().ToLookup(item => item.Parametersatz);

            // Drives the per-entity Assign calls, which accumulate child edits in the two
            // datasets.
            base.DoImport(model);

            // Child edits are saved only once, after every parameter set has been assigned, and
            // then the dataset is released.
            m_reportCurveDataset.SaveData();
            m_reportCurveDataset.Dispose();
            m_reportCurveDataset = null;

            m_reportDiagramDataset.SaveData();
            m_reportDiagramDataset.Dispose();
            m_reportDiagramDataset = null;

            // Lookups are dropped so the model's items are not kept past the import.
            m_reportCurvesByParameterSet = null;
            m_reportDiagramsByParameterSet = null;
        }

        /// <summary>
        /// Values are written to a fresh He7Extran row and then copied into the buffer supplied by
        /// the base importer. UpdateListData runs after the inner Assign has set the wave file and
        /// selected element lists.
        /// </summary>
        protected override void Assign(ExtranParametersatzDO entity, IRowBuffer row)
        {
            var extran = CreateExtranParameterSet();
            Assign(entity, extran);
            extran.Wave.UpdateListData();
            extran.Row.ToRowBuffer(row);
        }

        /// <summary>
        /// Mostly direct field copies; the ID is assigned first because AddReportCurves and
        /// AddReportDiagrams look up and tag children by extran.ID.
        /// </summary>
        private void Assign(ExtranParametersatzDO entity, IHe7Extran extran)
        {
            extran.AssignId(entity.Name);
            extran.Comments = entity.Kommentar;
            extran.Report.ScreenOutput = entity.Bildschirmausgabe;
            extran.Report.ResultsFile = entity.ErgebnisAusgabedatei;
            extran.UserName = entity.Anwendername;
            extran.Comments1 = entity.Kommentar1;
            extran.Comments2 = entity.Kommentar2;
            // Native date values pass through the base helper into nullable DateTime properties.
            extran.SimulationStart = ConvertHeDateTimeToNullableDateTime(entity.SimulationAnfang);
            extran.SimulationEnd = ConvertHeDateTimeToNullableDateTime(entity.SimulationEnde);
            extran.GroupId = entity.Gruppe;
            extran.DryWeather.DryWeatherInputFile = entity.TrockenwetterEingabedatei;
            extran.DryWeather.DryWeatherOutputFile = entity.TrockenwetterAusgabedatei;
            extran.Wave.SubnetOutputFile = entity.TeilnetzAusgabedatei;
            extran.Report.ReportStart = ConvertHeDateTimeToNullableDateTime(entity.BerichtAnfang);
            extran.Report.ReportEnd = ConvertHeDateTimeToNullableDateTime(entity.BerichtEnde);
            extran.ReturnOverflow = entity.Wasserrueckfuehrung;
            extran.SkipStableState = entity.UeberspringeStabilenZustand;
            extran.VariableTimeStep = entity.VariablerZeitschritt;
            extran.CourantFactor = entity.CourantFaktor;
            extran.MinSimulationTimeStep = entity.MinimalerZeitschritt;
            extran.TimeStepPipeExtension = entity.ZeitschrittRohrverlaengerung;
            extran.EvaporationId = entity.Verdunstung;
            // The native value is scaled by 100, e.g. 0.25 is stored as 25.
            extran.DryWeather.PortionInflowToManhole = entity.ZuflussanteilSchachtUnten * 100;
            extran.SimulationTimeStep = entity.SimulationZeitschritt;
            extran.Report.ReportTimeStep = entity.BerichtZeitschritt;
            extran.IncludeDryWeatherComputation = entity.TrockenwetterzuflussJa;
            extran.IgnoreTimePatterns = entity.OhneZeitmuster;
            extran.OnlyDryWeatherComputation = entity.NurTrockenwetterzufluss;
            extran.MinPipeLength = entity.Mindesthaltungslaenge;
            extran.IsQualitySimulation = entity.GueteSimulation;
            extran.Wave.SubnetOutputStart = entity.TeilnetzausgabeAnfang;
            // The TimeSpan is stored as total seconds, e.g. a 5-minute step becomes 300.
            extran.Wave.SubnetOutputTimeStep = entity.TeilnetzausgabeZeitschritt.TotalSeconds;
            extran.DryWeather.DryWeatherInitOnly = entity.NurTrockenwetterInit;
            extran.AllCurves = entity.KompletteAusgabe;
            extran.Report.FinalHotStart = entity.FinalHotStart;
            extran.DryWeather.DryWeatherIdealPumps = entity.TWIdealePumpen;
            extran.DryWeather.DryWeatherConstantTimeSteps = entity.TWKonstanteZeitschritte;
            extran.DryWeather.DryWeatherMinFlowChange = entity.TWMinDurchflussaenderung;
            extran.DryWeather.DryWeatherDuration = entity.TWVorlauf;
            extran.DryWeather.DryWeatherTimeStep = entity.TWZeitschritt.TotalSeconds;
            extran.DryWeather.DryWeatherWithAbortCriteria = entity.TWMitAbbruchkriterien;
            extran.HystemParameterSetId = entity.HystemParametersatz;
            extran.ParallelHystemCalculation = entity.KombinierterRechenlauf;
            extran.NoWaveOutput = entity.KeineWelleNachErgebnisDB;
            // Native domain values are converted by He7NativeDomainsConverter rather than copied.
            extran.ManholeOverflowAreaType =
                 He7NativeDomainsConverter.GetHeManholeOverflowAreaType(entity.Schachtueberstauflaeche);
            extran.GlobalManholeOverflowArea = entity.GlobaleSchachtueberstauflaeche;
            extran.PressmannSlot = entity.PreissmannSlot;
            extran.ModerationAccelerationTerms2 = entity.DaempfungBeschleunigung2;
            extran.ManholeSurfaceCalculationMethod =
                 He7NativeDomainsConverter.GetHeManholeSurfaceCalculationMethod(entity.Schachtoberflaechenberechnung);
            extran.GlobalManholeSurfaceArea = entity.GlobaleSchachtoberflaeche;
            extran.MaximumFillingIterations = entity.MaxEinstauiterationen;
            extran.MaxElevationDifferenceFillingIteration = entity.HoehendifferenzEinstauiteration;
            extran.CriticalFlowCriterionMethod =
                 He7NativeDomainsConverter.GetHeCriticalFlowCriterionMethod(entity.GrenzabflussKriterium);
            extran.PollutionLoadCalculation = entity.Wandschubspannung;
            extran.MeasurementDataControlElements = entity.MessdatenSteuernElemente;

            // A null native list becomes an empty list, so both Wave lists are non-null after
            // Assign.
            extran.Wave.WaveFiles = entity.Wellendatei != null
                ? entity.Wellendatei.Select(file => (IHe7WaveFile) new He7WaveFile(file)).ToList()
                : new List<IHe7WaveFile>();
            extran.Wave.WaveSelectedElements = entity.Teilnetzelemente != null
                ? entity.Teilnetzelemente.Select(itemId => (IHe7NetworkItemForSelection) new He7NetworkItemForSelection(itemId)).ToList()
                : new List<IHe7NetworkItemForSelection>();

            AddReportCurves(entity, extran);
            AddReportDiagrams(entity, extran);
        }

        /// <summary>
        /// Wraps a new row of the target element; the caller copies it into the base importer's
        /// buffer afterwards.
        /// </summary>
        private IHe7Extran CreateExtranParameterSet()
        {
            return new He7Extran(
                ElementToImportInto.CreateNewRow());
        }

        /// <summary>
        /// Replaces this parameter set's report curves: it scopes the dataset to the parent,
        /// removes all current items, adds one item per matching LaufendeAusgabe and reconciles the
        /// result.
        /// </summary>
        private void AddReportCurves(ExtranParametersatzDO entity, IHe7Extran extran)
        {
            m_reportCurveDataset.InitializeEditableItemsForParent(extran);

            IEnumerable<LaufendeAusgabe> laufendeAusgabenToImport = m_reportCurvesByParameterSet[extran.ID];
            m_reportCurveDataset.EditableItems.RemoveAll();
            // An array is reused as is; any other sequence is materialized once so it is
            // enumerated only once.
            LaufendeAusgabe[] reportCurves = laufendeAusgabenToImport as LaufendeAusgabe[] ??
                                           laufendeAusgabenToImport.ToArray();
            // Reconcile still runs when there are no curves, so the RemoveAll above takes effect
            // and the set ends up with no curves.
            if (!reportCurves.Any())
            {
                m_reportCurveDataset.ReconcileEditableItems();
                return;
            }


            foreach (LaufendeAusgabe laufendeAusgabe in reportCurves)
            {
                // Each new curve copies the name and node flag and is tied to its parent through
                // ParameterSetId.
                IHe7ReportCurve reportCurveToImport = m_reportCurveDataset.CreateNewItem();
                reportCurveToImport.ItemName = laufendeAusgabe.Name;
                reportCurveToImport.IsNode = laufendeAusgabe.IstKnoten;
                reportCurveToImport.ParameterSetId = extran.ID;
                m_reportCurveDataset.EditableItems.Add(reportCurveToImport);
            }
            m_reportCurveDataset.ReconcileEditableItems();
        }

        /// <summary>
        /// Same replace-and-reconcile sequence as AddReportCurves, applied to the report diagram
        /// dataset and the Diagrammausgabe items.
        /// </summary>
        private void AddReportDiagrams(ExtranParametersatzDO entity, IHe7Extran extran)
        {
            m_reportDiagramDataset.InitializeEditableItemsForParent(extran);

            IEnumerable<Diagrammausgabe> laufendeAusgaben = m_reportDiagramsByParameterSet[extran.ID];
            m_reportDiagramDataset.EditableItems.RemoveAll();
            Diagrammausgabe[] reportDiagramme = laufendeAusgaben as Diagrammausgabe[] ??
                                                   laufendeAusgaben.ToArray();
            // Reconciling with an empty list applies the removal of this set's existing diagrams.
            if (!reportDiagramme.Any())
            {
                m_reportDiagramDataset.ReconcileEditableItems();
                return;
            }


            foreach (Diagrammausgabe diagramm in reportDiagramme)
            {
                IHe7ReportDiagram reportDiagramToImport = m_reportDiagramDataset.CreateNewItem();
                reportDiagramToImport.ItemName = diagramm.Name;
                reportDiagramToImport.IsNode = diagramm.IstKnoten;
                reportDiagramToImport.ParameterSetId = extran.ID;
                m_reportDiagramDataset.EditableItems.Add(reportDiagramToImport);
            }
            m_reportDiagramDataset.ReconcileEditableItems();        }
    }
}
