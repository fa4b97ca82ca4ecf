using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.DataTransferWizard;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.Network.Profile.Commands;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.Project.Updater;
using FOG.Project.HystemExtran7.ProjectManagement.Dialogs;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Settings;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Project.HystemExtran7.SpecificObjects;
using FOG.Project.HystemExtran7.Structure;
using FOG.Project.ProjectManagement;
using FOG.Project.Structure;
using Evdania.Extran.Data.DataObjects;
using NodaTime;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Public access class to FOG HystemExtran 7 project. 
    /// </summary>
    public class FogHystemExtran7Project : FogProject
    {
        /// <summary>
        /// Standard Konstruktor.
        /// </summary>
        public FogHystemExtran7Project()
            : base()
        {
            // The base constructor runs first, so ProjectType is only set once base initialisation
            // has finished; nothing in the base constructor can see HystemExtran7 as the type.
            ProjectType = ProjectTypes.HystemExtran7;

            // The content of the dockable windows this project fills.
            var dockableWindows = (IDockableWindowImplementationsEdit)DockableWindowImplementations;
            dockableWindows.RegisterImplementation<ILongitudinalProfileDataset>(typeof(SpecificObjects.Profile.He7LongitudinalProfileDockableImpl));
            dockableWindows.RegisterImplementation<IFogTimeSeries>(typeof(SpecificObjects.TimeSeries.He7TimeSeriesEditorDockableImpl));
            dockableWindows.RegisterImplementation<IFogTabularDataDataset>(typeof(SpecificObjects.TabularData.He7TabularDataEditorDockableImpl));
            dockableWindows.RegisterImplementation<IFogCrossSection>(typeof(SpecificObjects.CrossingSections.He7CrossingSectionEditorDockableImpl));
        }

        #region implementation

        /// <see cref="FogProject.SetDemoModeCondition"/>
        protected override void SetDemoModeCondition()
        {
            // The condition keeps a reference to this project and reads Structure on every Check,
            // so it follows later structure changes rather than a snapshot.
            m_demoModeCondition = new DemoModeCondition(this);
        }

        /// <see cref="FogProject.CreateStructure"/>
        protected override FogStructure CreateStructure()
        {
            var structure = new HystemExtran7Structure(this);
            // The database workspace is opened before the structure is returned, so callers get a
            // structure that is ready to query.
            structure.OpenDatabaseWorkspace();
            return structure;
        }
        
        internal void SetStructureForTest(IFogStructure structure)
        {
            // Bypasses CreateStructure and its workspace opening; the demo condition is rebuilt so
            // the injected structure takes part in the demo check.
            m_structure = structure;
            SetDemoModeCondition();
        }

        /// <summary>
        /// Create project specific longitudinal profile dialog factory.
        /// </summary>
        /// <returns></returns>
        protected override ILongitudalProfileDialogCommandsFactory CreateLongitudinalProfileDialogCommandFactory()
        {
            return new He7LongitudinalProfileCommandsFactory(this);
        }

        /// <summary>
        /// Create project specific settings manager.
        /// </summary>
        /// <returns></returns>
        protected override IFogSettingsManager CreateProjectSpecificSettingsManager()
        {
            return new He7SettingsManager(this);
        }

        /// <summary>
        /// Updates the UI culture.
        /// </summary>
        public override void UpdateProjectUiCulture()
        {
            CultureInfo culture = FogCultureProvider.GetUiCulture();
            // Both resource classes get the same culture so strings from either source appear in
            // one language.
            Resources.Culture = culture;
            Properties.Resources.Culture = culture;
        }

        /// <summary>
        /// Importiert FogProject aus einer omt + gdb
        /// </summary>
        /// <param name="filePath">Full path to omt file</param>
        /// <param name="mode">Definies how to treat existing node and link objects.</param>
        /// <param name="mergeGroups">True if to merge groups before exporting, false otherwise.</param>
        /// <param name="sections">Defines which elements of txdb shall be imported.</param>
        public IFogSimpleMessages ImportNativeDatabase(string filePath, ImportDataTransferMode mode, bool mergeGroups, IEnumerable<HeNativeImportSection> sections)
        {
            He7NativeImportExportMode nativeMode;
            // Only these four transfer modes map to a native mode; any other value throws instead
            // of importing with a guessed mode.
            switch (mode)
            {
                case ImportDataTransferMode.All:
                    nativeMode = He7NativeImportExportMode.All;
                    break;
                case ImportDataTransferMode.AddNew:
                    nativeMode = He7NativeImportExportMode.NewElements;
                    break;
                case ImportDataTransferMode.UpdateExisting:
                    nativeMode = He7NativeImportExportMode.Update;
                    break;
                // Replace maps to NewOrReplace, so existing elements are replaced
                // rather than skipped or merged.
                case ImportDataTransferMode.Replace:
                    nativeMode = He7NativeImportExportMode.NewOrReplace;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("mode");
            }
            // The cast throws InvalidCastException if the structure's simulation is not a
            // He7Simulation.
            var nativeHystemExtran = (He7Simulation)Structure.Simulation;
            return nativeHystemExtran.DoImport(filePath, nativeMode, mergeGroups, sections);
        }

        #endregion implementation

        /// <summary>
        /// Provides gui specific configurations, like icons, options etc.
        /// </summary>
        /// <returns></returns>
        public override IFogProjectGuiConfiguration GuiConfiguration
        {
            get
            {
                // Created lazily on first access and then reused for the lifetime of the project.
                if(m_guiConfiguration == null)
                {
                    m_guiConfiguration = new He7ProjectGuiConfiguration(this);
                }
                return m_guiConfiguration;
            }
        }

        /// <summary>
        /// Message given if project cannot be created due to limited functionality.
        /// </summary>
        public override string DemoLicenseMessage
        {
            get { return Resources.DEMO_VERSION; }
        }

        /// <summary>
        /// Database version of project. Defines if database can be upgraded to new FOG-Version.
        /// </summary>
        public override int DatabaseVersion
        {
            // Changing this number changes whether existing databases are treated as needing an
            // upgrade; the factory passes it to the updater.
            get { return 107; }
        }

        /// <summary>
        /// Return project type related cutter.
        /// </summary>
        /// <returns></returns>
        protected override FogProjectContentCutter CreateProjectCutter()
        {
            // The progress dialog is parented to the host application window handle.
            return new He7ProjectContentCutter { SourceProject = this, ProgressBar = new ArcMapProgressDialogProgressBar(Structure.Application.hWnd) };
        }

        /// <summary>
        /// Open Edit-Dialog for project.
        /// </summary>
        public override void Edit(IFogProjectRepository projectRepository)
        {
            var applicationContext = new ApplicationContext(Structure.Application);
            try
            {
                using (var edit = new He7EditProjectDialog(projectRepository))
                {
                    // Metadata is only updated when the dialog is confirmed; cancelling leaves it
                    // as it was.
                    if (edit.ShowDialog(applicationContext.ApplicationWnd) == DialogResult.OK)
                    {
                        Metadata.Update(true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the dialog itself, is rethrown as FOGException
                // with the original as inner exception.
                throw new Common.FOGException(Common.Properties.Resources.UNABLE_TO_UPDATE_METADATA, ex);
            }
        }

        /// <summary>
        /// Gets the subdirectory names to copy.
        /// </summary>
        /// <value>
        /// The subdirectory names to copy.
        /// </value>
        public override string[] SubdirectoryNamesToCopy
        {
            get
            {
                var list = new List<string>();
                // Only the last folder name of the 2D workspace path is returned, for example
                // "Grid" from a path ending in that folder, not the full path.
                var workspace2D = new DirectoryInfo(m_structure.Project.GetWorkspace2D());
                list.Add(workspace2D.Name);
                return list.ToArray();
            }
        }
        
        /// <summary>
        /// Class to check if demo mode is used.
        /// </summary>
        private class DemoModeCondition : IDemoModeCondition
        {
            /// <summary>
            /// Link to project object to check.
            /// </summary>
            private readonly IFogProject m_project;

            /// <summary>
            /// Defines which elements should be considered while checking for demo mode.
            /// </summary>
            private readonly HashSet<string> m_elementNamesToCheck;
            
            /// <summary>
            /// The maximum amount rows per element.
            /// </summary>
            private const int MAX_ROWS_PER_ELEMENT = 100;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="project"></param>
            public DemoModeCondition(IFogProject project)
            {
                if (project == null)
                {
                    throw new ArgumentNullException("project");
                }
                m_project = project;
                // Only these internal names count; any element not listed never triggers demo
                // mode, whatever its row count.
                m_elementNamesToCheck = new HashSet<string>
                    {
                        //nodes
                        "Manhole", 
                        //links
                        "Pipe",
                        //area elements
                        "Catchment", "SanitaryCatchment", "Building", "Green", "Road", "PointSource", "Water", "VirtualArea",
                        //zones
                        "ExternalAreas", "Boundaries", "Buildings", "Breaklines", "GroundtypeAreas", "ControlSections", "FloodingZones",
                        //additional elements
                        "Measures", "Inlets"
                    };
            }

            /// <summary>
            /// Link to project structure.
            /// </summary>
            private IFogStructure Structure
            {
                get { return m_project.Structure; }
            }

            /// <summary>
            /// Checks if for physical model data demo mode is used.
            /// </summary>
            /// <returns></returns>
            public DemoModeUsage Check()
            {
                try
                {
                    // Demo mode applies as soon as one listed element has more than 100 rows;
                    // exactly 100 still counts as Full, and 101 as Forbidden.
                    bool moreThanMaxRows = Structure.Elements.Any(element => m_elementNamesToCheck.Contains(element.InternalName) && element.RowCount > MAX_ROWS_PER_ELEMENT);
                    if (moreThanMaxRows)
                    {
                        return DemoModeUsage.Forbidden;
                    }
                    return DemoModeUsage.Full;
                }
                catch
                {
                    // Any failure while reading elements or row counts gives Undefined rather than
                    // Full, so an unreadable structure is not reported as within limits.
                    return DemoModeUsage.Undefined;
                }
            }
        }

        private System.Collections.Generic.IList<string> GetAuxiliaryImportTableNames()
        {
            // Each call builds a new list, so callers may change their copy without affecting
            // later calls.
            return new string[]
            {
                "RunoffParameters",
                "SoilTypes",
                "Pollutants",
                "Streets",
                "Raingauge",
                "Subcatchments",
                "Boundaries",
                "Buildings",
                "Breaklines",
                "Measures",
                "Inlets",
                "GroundtypeAreas",
                "SpecialResolutionZones",
                "ControlSections",
                "Groundtypes",
                "SegmentClass",
                "Info",
                "Bauwerk"
            }.ToList();
        }

        #region IFogProject-Members

        /// <summary>
        /// Gibt das Transferer-Objekt zurück, welches für die Transferierung der Daten in die Datenbank benötigt wird (wird benötigt, damit WinUI das Project abstrakt behandelt kann)
        /// </summary>
        public override IFogProjectDataImporter DataTransferer
        {
            get
            {
                // Each access builds a new importer from the current structure, so table lists
                // follow the present element set.
                var structureTableNames = base.Structure.GetElementNamesByClassType(ObjectClassType.Link);
                // A library object is classed as a link by its geometry type, so ConnectionPoint
                // is listed with the structure tables.
                structureTableNames.Add("ConnectionPoint"); //adding for library connection points compatibility, since FOG decides, if library object is a link with geometry type
                var siteTableNames = base.Structure.GetElementNamesByClassType(ObjectClassType.Zone);
                // The catchment element names are added to the zone names so that both import as
                // site tables.
                Array.ForEach(base.Structure.Catchment.FOGCatchmentElementNames, item => siteTableNames.Add(item));
                siteTableNames.Add("SanitaryCatchment");

                IList<string> auxiliaryImportTableNames = GetAuxiliaryImportTableNames();
                return new HeProjectDataImporter
                {
                    Project = this,
                    StructureNames = structureTableNames,
                    SiteNames = siteTableNames,
                    AuxiliaryTableImportNames = auxiliaryImportTableNames
                };
            }
        }

        /// <summary>
        /// Uses this function to provide additional gui specific factors for a certain field. Example "diameter in HystemExtran" * 1000 = "diameter in GUIs"
        /// </summary>
        /// <param name="element">Fog element</param>
        /// <param name="esriFieldIndex">Field index.</param>
        /// <returns>Factor to use or null is no value factor should be used.</returns>
        public override double? GetGuiFactorForField(IFogElement element, int esriFieldIndex)
        {
            // Only the Pipe diameter and width fields are scaled; all other fields return null and
            // are shown without a factor.
            if (element.InternalName == "Pipe")
            {
                if (element.Fields.FindESRIIndex("Diameter") == esriFieldIndex
                    || element.Fields.FindESRIIndex("Width") == esriFieldIndex)
                {
                    // For example, a stored 0.3 is shown as 300 in the GUI.
                    return 1000;
                }
            }

            return null;
        }

        #endregion

        #region De- and encode of elements paths for long profile

        /// <summary>
        /// Encodes the path of longitudinal section.
        /// </summary>
        /// <param name="elementNames">List of element names, which represent a section.</param>
        /// <returns></returns>
        public override string EncodeLongitudinalSectionPath(List<string> elementNames)
        {
            // Encode and the Decode below must use the same parser so that a stored path converts
            // back to the same element names.
            return Evdania.Extran.Data.DataObjects.StringListParser.PfadCsvParser.Encode(elementNames);
        }

        /// <summary>
        /// Converts encoded string path to list of element names, which represent a section.
        /// </summary>
        /// <param name="encodedPath">The encoded path.</param>
        /// <returns></returns>
        public override List<string> DecodeLongitidinalSectionPathString(string encodedPath)
        {
            return Evdania.Extran.Data.DataObjects.StringListParser.PfadCsvParser.Decode(encodedPath);
        }
        #endregion
        
        /// <summary>
        /// Define the project time zone.
        /// </summary>
        public DateTimeZone TimeZone
        {
            get
            {
                var value = Metadata.GetValue("Time Zone Id");
                // A missing value and an empty string both mean no time zone, and both return
                // null.
                if (value == null)
                {
                    return null;
                }

                string timeZoneId = value.ToString();

                if (timeZoneId == string.Empty)
                {
                    return null;
                }
                
                // The Tzdb indexer throws for an id it does not know, rather than returning null.
                return DateTimeZoneProviders.Tzdb[timeZoneId];
            }
        }
    }
}
