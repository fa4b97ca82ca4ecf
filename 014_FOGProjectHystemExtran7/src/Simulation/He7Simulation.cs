/*
 * Connects the project to the HE7 simulation engine and to native model databases. A run locates
 * the engine and the computation folder, writes the model into Model.idbm there through
 * ExportModel, shows the export messages, raises the start event and hands the engine path, model
 * path and parameters to He7SimulationExecutor. The dialog export and the external export also go
 * through ExportModel. ExportModel registers each type of s_modelSectionExporters as a section and
 * runs ExportToHe7NativeManager under a progress dialog. Import goes through DoImport and
 * ImportFromHe7NativeManager. Messages are shown in a DetailedWarningForm capped at
 * MAX_MESSAGE_LINES_COUNT lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.DataTransferWizard;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Results;
using FOG.Project.Simulation;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Simulation
{
    /// <summary>
    /// The HE7 simulation module: writes the project into the engine's native model database,
    /// starts the engine on it with a parameter set, and exchanges native model databases with the
    /// project through the export and import dialogs.
    /// </summary>
    internal sealed class He7Simulation : FogSimulation, IHe7Simulation
    {
        /// <summary>
        /// The fixed file name inside the computation folder, so every run writes its model to the
        /// same file, in mode NewOrReplace.
        /// </summary>
        private const string MODEL_DATABASE_FILE_NAME = "Model.idbm";
        /// <summary>
        /// The element name used to filter the parameter set manager down to the Extran parameter
        /// sets.
        /// </summary>
        private const string EXTRAN_PARAMETER_SETS_ELEMENT_NAME = "ExtranParameterSets";
        /// <summary>
        /// The line cap given to both warning forms; ShowWarningMessages also uses it as the
        /// threshold for its too-many header.
        /// </summary>
        private const int MAX_MESSAGE_LINES_COUNT = 200;

        /// <summary>
        /// Every section of a model database, in the order the import reads them: parameter data
        /// first, then the network, the areas and what refers to them, then the parameter sets.
        /// </summary>
        private static readonly Type[] s_modelSectionExporters =
        {
            typeof(He7KostraDataExporter),
            typeof(He7SoilTypeExporter),
            typeof(He7EvaporationExporter),
            typeof(He7PollutantExporter),
            typeof(He7RunoffPollutantExporter),
            typeof(He7RunoffParametersExporter),
            typeof(He7StreetExporter),
            typeof(He7RiskClassExporter),
            typeof(He7SpecialCrossSectionExporter),
            typeof(He7OpenChannelExporter),
            typeof(He7RaingaugeExporter),
            typeof(He7RainSeriesExporter),
            typeof(He7RainRasterExporter),
            typeof(He7MeasurementDataExporter),
            typeof(He7DryWeatherFlowExporter),
            typeof(He7SettlementTypeExporter),
            typeof(He7RuleExporter),
            typeof(He7PureManholeExporter),
            typeof(He7BasinExporter),
            typeof(He7SoakawayExporter),
            typeof(He7OutletExporter),
            typeof(He7PurePipeExporter),
            typeof(He7OrificeExporter),
            typeof(He7WeirExporter),
            typeof(He7PumpExporter),
            typeof(He7ThrottleExporter),
            typeof(He7ValveExporter),
            typeof(He7QControllerExporter),
            typeof(He7HControllerExporter),
            typeof(He7PipeLossExporter),
            typeof(He7BuildingAreaExporter),
            typeof(He7RoadAreaExporter),
            typeof(He7GreenAreaExporter),
            typeof(He7WaterAreaExporter),
            typeof(He7VirtualAreaExporter),
            typeof(He7EstateAreaExporter),
            typeof(He7ExternalAreaExporter),
            typeof(He7CatchmentExporter),
            typeof(He7SanitaryCatchmentExporter),
            typeof(He7PointSourceExporter),
            typeof(He7StormwaterTreatmentExporter),
            typeof(He7CrossSectionListsExporter),
            typeof(He7GroupsExporter),
            typeof(He7MetaGroupExporter),
            typeof(He7BauwerkExporter),
            typeof(He7HystemParameterSetsExporter),
            typeof(He7ExtranParameterSetsExporter),
            typeof(He7ZebevParameterSetExporter),
            typeof(He7OtterKoenigerParameterSetsExporter),
            typeof(He7LangzeitParameterSetExporter),
            typeof(He7Simulation2DExporter),
            typeof(He7LongitudinalSectionConfigurationExporter),
            typeof(He7LongitudinalSectionDefinitionExporter),
            typeof(He7DesignParameterSetsExporter),
            typeof(He7StreetInletExporter),
            typeof(He7NoteExporter),
            typeof(He7BreaklineExporter),
            typeof(He7ControlSectionExporter),
            typeof(He7BoundaryConditionExporter),
            typeof(He7Groundclass2DExporter),
            typeof(He7SegmentClassExporter),
            typeof(He7ModelBoundaryExporter),
            typeof(He7RunoffBarrierExporter),
            typeof(He7SpecialResolutionZoneExporter),
            typeof(He7MeasuresExporter),
            typeof(He7ModelGeneratorParameterSetExporter)
        };

        /// <summary>
        /// Each simulation module gets its own result manager for the project.
        /// </summary>
        public He7Simulation(IFogProject project)
            : base(project)
        {
            ResultManager = new He7ResultManager(project);
        }

        /// <summary>
        /// Opens the Extran parameter sets; a run is started from the chosen parameter set.
        /// </summary>
        public override void StartSimulation()
        {
            m_project.Structure.ParameterSetManager.Show(m_project.OwnerHWnd,
                                                         new FogItemEditorFilter { ElementName = EXTRAN_PARAMETER_SETS_ELEMENT_NAME });
        }

        /// <summary>
        /// Writes the model (narrowed to the parameters' group) into the computation folder and
        /// starts the engine on it. Nothing runs when no computation folder is given.
        /// </summary>
        public void StartSimulation(IHe7SimulationParameters simulationParameters)
        {
            // The engine is looked up before the computation folder is asked for, but its path is
            // used only after the model has been written.
            var location = new He7SimulationEngineLocator().FindEngine();
            var computationPath = new FogComputationPathLocator(m_project).GetAndValidateComputationPath();
            // A null or empty path ends the run before anything is written or started.
            if (string.IsNullOrEmpty(computationPath))
            {
                return;
            }

            var modelPath = Path.Combine(computationPath, MODEL_DATABASE_FILE_NAME);
            // Uses the same section list as every other export, in mode NewOrReplace, with all
            // three boolean options false and the parameters' group filter.
            var messages = ExportModel(modelPath, He7NativeImportExportMode.NewOrReplace,
                                       new ExportToHe7SpecialOptions(false, false, false, simulationParameters.GroupFilter));
            // The form is modal, so the engine starts only after it is closed. The run goes on
            // whatever types of messages the export returned.
            ShowMessages(messages, m_project.OwnerHWnd);

            // The start event is raised before the executor is created and started.
            RaiseStartSimulationEvent();
            new He7SimulationExecutor
            {
                SimulatorPath = location.Path,
                ModelPath = modelPath,
                SimulationParameters = simulationParameters
            }.StartSimulation();
        }

        public override void Import(IFogProject project)
        {
            using (var dialog = new He7ImportDialog())
            {
                // A cancelled dialog leaves the project unchanged.
                if (dialog.ShowDialog(project.OwnerHWnd) != DialogResult.OK)
                {
                    return;
                }

                var messages = DoImport(dialog.SelectedFileName, dialog.SelectedMode, dialog.MergeGroups, null);
                // The map is refreshed before the warnings are shown, so it already shows the
                // imported data while the form is open.
                m_appContext.DefaultMapContext.Refresh();
                // The template receives the message count and the line cap.
                ShowWarningMessages(messages, Resources.TOO_MANY_IMPORT_WARNINGS_TEMPLATE, project.OwnerHWnd);
            }
        }

        public override void Export(IFogProject project)
        {
            using (var dialog = new He7ExportDialog(project.Structure))
            {
                if (dialog.ShowDialog(project.OwnerHWnd) != DialogResult.OK)
                {
                    return;
                }

                // The mode and special options come from the dialog; the section list is the same
                // as for a run.
                var messages = ExportModel(dialog.SelectedFileName, dialog.SelectedMode, dialog.SpecialExportOptions);
                ShowMessages(messages, project.OwnerHWnd);
            }
        }

        /// <summary>
        /// The export dialog offers the group whose elements are written.
        /// </summary>
        public override void ExportGroup()
        {
            // The group is chosen in the ordinary export dialog, so this runs the plain export on
            // the module's own project.
            Export(m_project);
        }

        /// <summary>
        /// Writes the whole model into a native model database that another program reads.
        /// </summary>
        public IFogMessages ExportDatabaseForExternalUse(string filePath, He7NativeImportExportMode mode, IHe7SpecialExportOptions specialExportOptions)
        {
            // Takes the same path as the dialog export but shows no messages; the caller receives
            // them.
            return ExportModel(filePath, mode, specialExportOptions);
        }

        /// <summary>
        /// Reads the given sections (all of them for null) of a native model database into the
        /// project.
        /// </summary>
        public IFogSimpleMessages DoImport(string filePath, He7NativeImportExportMode mode, bool mergeGroups, IEnumerable<HeNativeImportSection> sections)
        {
            var options = new ImportFromHe7NativeOptions { ImportMode = mode, MergeGroups = mergeGroups };
            options.AddSections(sections);
            // The progress dialog is owned by the application window and is disposed when the
            // import returns or throws.
            using (var progressBar = new ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd))
            {
                var importManager = new ImportFromHe7NativeManager(m_project) { ProgressDialog = progressBar };
                return importManager.Import(filePath, options, true);
            }
        }

        /// <summary>
        /// Shows the messages in one list; past MAX_MESSAGE_LINES_COUNT lines the header gives the
        /// count against that limit.
        /// </summary>
        public static void ShowWarningMessages(IFogSimpleMessages messages, string tooManyMessagesTemplate, IWin32Window owner)
        {
            // Null or empty messages open no form.
            if (messages == null || messages.Count == 0)
            {
                return;
            }

            using (var form = new DetailedWarningForm { Buttons = MessageBoxButtons.OK, MaxMessageLinesCount = MAX_MESSAGE_LINES_COUNT })
            {
                // Every message goes to the warnings list; the form itself limits how many lines
                // it shows.
                form.Warnings = messages.ToList();
                if (messages.Count > MAX_MESSAGE_LINES_COUNT)
                {
                    // The header is set only above the cap: for 250 messages the template gets 250
                    // and 200. At or below the cap the form keeps its own message.
                    form.Message = string.Format(tooManyMessagesTemplate, messages.Count, MAX_MESSAGE_LINES_COUNT);
                }
                form.ShowDialog(owner);
            }
        }

        private IFogMessages ExportModel(string filePath, He7NativeImportExportMode mode, IHe7SpecialExportOptions specialExportOptions)
        {
            var options = new ExportToHe7NativeOptions(m_project) { ExportMode = mode };
            // One section option per exporter type, added in the array's order.
            foreach (var sectionExporter in s_modelSectionExporters)
            {
                options.AddSection(new He7NativeSectionExporterImporterOptions(sectionExporter));
            }

            // The progress dialog is disposed after the export returns, and also when it throws.
            using (var progressBar = new ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd))
            {
                var exportManager = new ExportToHe7NativeManager(m_project) { ProgressDialog = progressBar };
                return exportManager.Export(filePath, options, specialExportOptions);
            }
        }

        private static void ShowMessages(IFogMessages messages, IWin32Window owner)
        {
            if (messages == null || messages.Count == 0)
            {
                return;
            }

            using (var form = new DetailedWarningForm { Buttons = MessageBoxButtons.OK, MaxMessageLinesCount = MAX_MESSAGE_LINES_COUNT })
            {
                // Errors, warnings and infos each fill their own list of the form, and only the
                // message texts are passed.
                form.Errors = messages.GetMessagesOfType(FogMessageType.Error).Select(message => message.Text).ToList();
                form.Warnings = messages.GetMessagesOfType(FogMessageType.Warning).Select(message => message.Text).ToList();
                form.Informations = messages.GetMessagesOfType(FogMessageType.Info).Select(message => message.Text).ToList();
                form.ShowDialog(owner);
            }
        }
    }
}
