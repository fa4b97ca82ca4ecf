/*
 * Defines the HystemExtran 7 project structure. The constructor installs the factories, and Init
 * then runs a fixed sequence: it builds and localizes the schema description, creates the
 * elements, plugins and collaborators (network, catchment, simulation, topology and others), hooks
 * editor events, and registers layer groups, runoff area types and time series types. It also
 * fixes a calculation spatial reference and a global geometry factory. OnCreate gives newly
 * digitized features a unique ID, InitNew writes default data inside one edit operation, and
 * Destroy undoes the event registrations made by Init.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.DataTransferWizard;
using FOG.Project.HystemExtran7.FOG2DTools;
using FOG.Project.HystemExtran7.Network;
using FOG.Project.HystemExtran7.Network.Construction;
using FOG.Project.HystemExtran7.Objects.GroupEditing;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters;
using FOG.Project.HystemExtran7.SpecificObjects.Profile.AttributeTable;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Project.HystemExtran7.Topology;
using FOG.Project.HystemExtran7.Validation;
using FOG.Project.Objects;
using FOG.Project.Structure;
using Fog.Project.HE7Flooding2D.Structure;
using System;
using System.Diagnostics;
using Thiessen.CoreGeometry;

namespace FOG.Project.HystemExtran7.Structure
{
    [DebuggerDisplay("HystemExtran 7 structure")]
    public partial class HystemExtran7Structure : FogStructure, IHe7Structure
    {
        /// <summary>
        /// Static, so every instance shares it: the first Init builds it through StructureFactory
        /// and later instances reuse it.
        /// </summary>
        private static LocalizableStructureDescription m_structureDescription;
        /// <summary>
        /// Rebuilt from the shared description on every InitializeStructureIfNecessary call and
        /// read by CreateStructureByDescription.
        /// </summary>
        private LocalizedStructureDescription m_localizedStructureDescription;
        /// <summary>
        /// Created at the end of Init and released in Destroy; the null-conditional call in Destroy
        /// covers a structure that was never initialized.
        /// </summary>
        private He7DependencyCleaner m_dependencyCleaner;

        /// <summary>
        /// The factories are set here, before Init, because InitializeStructureIfNecessary needs
        /// StructureFactory to build the description.
        /// </summary>
        public HystemExtran7Structure(IFogProject project) : base(project)
        {
            m_areSiteLayersEmbedded = true;
            StructureFactory = new FogHystemExtran7StructureFactory();
            NamingPolitics = new He7NamingPolitics(this);
            ElementGroupEditingPresentationFactory = new He7ElementGroupEditingPresentationFactory();
            // Hands this structure to the shared provider instance when the structure is
            // constructed, not when Init runs.
            Fog2DProcessManagerFormProvider.Instance.Init(this);
        }

        /// <summary>
        /// The setter is protected, so a derived structure can swap the factory, but it only
        /// affects the description if done before the first Init anywhere in the process.
        /// </summary>
        protected FogHystemExtran7StructureFactory StructureFactory { get; set; }

        /// <summary>
        /// The cast relies on the He7ParameterSetManager that InitMainDependentObjects assigns.
        /// </summary>
        IHe7ParameterSetManager IHe7Structure.ParameterSetManager => (IHe7ParameterSetManager)ParameterSetManager;

        /// <summary>
        /// The description is created at most once per process, but it is localized again on every
        /// call.
        /// </summary>
        private void InitializeStructureIfNecessary()
        {
            if (m_structureDescription == null)
            {
                m_structureDescription = StructureFactory.CreateLocalizableStuctureDescription();
            }

            m_localizedStructureDescription = LocalizeDescription(m_structureDescription);
        }

        /// <summary>
        /// The order matters: elements must exist before AddAreaTypes looks them up by name, and
        /// InitMainDependentObjects must create Topology before InitializeTopology uses it.
        /// </summary>
        public override void Init()
        {
            InitializeStructureIfNecessary();
            CreateStructureByDescription();
            InitPlugins();
            InitMainDependentObjects();
            InitEditEvents();
            InitSelectableLayers();
            InitIdentifiableLayer();
            AddAreaTypes();
            InitSimulationTimeSerieTypes();
            SpecifyNamesOfPermanentTables();

            // A fixed spatial reference code is applied on every Init; the value is passed through
            // as it stands.
            SetCalculationSpatialReference(31492);
            // A static assignment, so it changes the default geometry factory for all code in the
            // process, not just this structure.
            EngineGeometryFactory.Default = new ThiessenGeometry.GeoApiGeometryFactory();
            InitializeTopology();

            DropSpatialIndexForTabularData();
            // Registered last, after all elements and collaborators exist; Destroy unregisters it.
            m_dependencyCleaner = new He7DependencyCleaner(this);
            m_dependencyCleaner.RegisterOnDeletedEvents();
        }

        /// <summary>
        /// Whenever a project is opened, remove spatial indexes for all tabular data tables that have a spatial index.
        /// </summary>
        protected virtual void DropSpatialIndexForTabularData()
        {
            // Runs on every Init through a new optimizer that receives this structure.
            new FogSpatialIndexOptimizer().DropSpatialIndexForTabularData(this);
        }

        private void InitializeTopology()
        {
            // Initialization is skipped while no topology has been assigned.
            if (Topology != null)
            {
                Topology.Initialize();
            }
        }

        /// <summary>
        /// New features get their unique ID as the editor creates them.
        /// </summary>
        private void InitEditEvents()
        {
            // Destroy removes this same handler, so Init and Destroy should be called in pairs.
            Extension.Editor.EditorEvents.OnCreateFeature += OnCreate;
        }

        /// <summary>
        /// Returns the shared static description, which stays null until the first
        /// InitializeStructureIfNecessary call.
        /// </summary>
        protected override LocalizableStructureDescription StructureDescription => m_structureDescription;

        private void CreateStructureByDescription()
        {
            // Uses the localized copy, so InitializeStructureIfNecessary must already have run.
            AddElementsFromSchema(m_localizedStructureDescription);
        }

        /// <summary>
        /// Creates the collaborators that hang off the structure; most receive the project, some
        /// receive the extension or this structure, and later Init steps use Topology.
        /// </summary>
        private void InitMainDependentObjects()
        {
            ObjectGroupFactory = new He7ObjectGroupFactory(Project);
            Network = new He7Network(Extension);
            Catchment = new He7CatchmentEngine(Project);
            RunoffDataset = new He7RunoffDataset(Extension);
            Validators = new He7Validators(Project);
            Simulation = new He7Simulation(Project);
            CrossingSections = new He7CrossSectionCollection(Project);
            TabularData = new FogHystemExtran7TabularDatas(Project);
            TimeSeriesSet = new FogHystemExtran7TimeSeriesSet(Project);
            LongitudinalSections = new FOGLongitudinalSectionCollection(Project);
            m_externalDBFieldNames = new He7FieldNamesAssociations(this);
            ProfileValuesProvider = new He7LongitudinalProfileValuesProvider(this);
            Topology = new He7Topology(Project);
            Editors = new He7ItemEditors(this);
            ParameterSetManager = new He7ParameterSetManager(this);
        }

        /// <summary>
        /// Gives a newly created feature a unique ID: it finds the element that owns the feature
        /// class, skips objects that need no ID or already have one, then writes a new ID to the
        /// row with the same OID through an update cursor. Any failure is caught and shown as an
        /// error message, so no exception reaches the editor, and the feature remains without an
        /// ID.
        /// </summary>
        private void OnCreate(IObject changedObject)
        {
            try
            {
                if (changedObject == null)
                {
                    throw new FogValidationException("changed object is null");
                }

                // The pattern match binds featureClass for later use; objects whose class is not a
                // feature class end in the error message.
                if (!(changedObject.Class is IFeatureClass featureClass))
                {
                    throw new FogValidationException("Feature class is null");
                }

                // Objects without an OID are left alone with no message.
                if (!changedObject.HasOID)
                {
                    // nothing to do for rows
                    return;
                }

                string featureClassName = GdbUtils.GetFeatureClassName(featureClass);
                if (string.IsNullOrEmpty(featureClassName))
                {
                    throw new FogValidationException("Feature class name is null or empty");
                }

                // The element is looked up by the feature class name, so a feature class outside
                // the structure's schema ends in the error message.
                IFogElement element = GetElementByDatabaseName(featureClassName);
                if (element == null)
                {
                    throw new FogValidationException("Can't find element for feature class " + featureClassName);
                }

                // When the element has no separate ID field, or the ID field is the OID field
                // itself, the OID already serves as the identifier.
                if (element.Fields.IDField == null || element.Fields.IDFieldName == element.Fields.OIDFieldName)
                {
                    // nothing to do
                    return;
                }

                // A non-empty existing ID is kept, so only features without an ID get a new one.
                if (!string.IsNullOrEmpty(element.GetIdFromOid(changedObject.OID)))
                {
                    // don't touch objects with a valid id
                    return;
                }

                // The filter selects only the row with this OID and requests a field list built
                // for the element that includes the ID field.
                string queryString = FogQueryConstructor.OidEquals((ITable)featureClass, changedObject.OID);
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                    FogQueryConstructor.MakeFieldsList(element, true, false, element.Fields.IDFieldName),
                    queryString);

                // The new ID is generated before the cursor opens; if no row matches the query, it
                // is never written.
                string newId = element.GetNewUniqueId();
                using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(featureClass, queryFilter))
                {
                    // Only the first matching row is updated; since the filter matches on OID, at
                    // most one row is expected.
                    if (cursor.GetNext())
                    {
                        element.SetRowValue(cursor.CurrentRow, element.Fields.IDFieldName, newId);
                        cursor.UpdateCurrent();
                    }
                }
            }
            catch (Exception ex)
            {
                // The message tells the user to assign the ID by hand, because the feature stays
                // in place without one.
                string title = "Failed to create a FOG id for a newly created feature.";
                title += " Please create a unique id manually";

                new ApplicationContext(Application).ShowUnknownErrorMessage(title, ex);
            }
        }

        /// <summary>
        /// Reverses Init's registrations before the base cleanup: the dependency cleaner is
        /// unregistered and released, and the create-feature handler is removed.
        /// </summary>
        public override void Destroy()
        {
            m_dependencyCleaner?.UnregisterOnDeletedEvents();
            m_dependencyCleaner = null;
            Extension.Editor.EditorEvents.OnCreateFeature -= OnCreate;
            base.Destroy();
        }

        /// <summary>
        /// Registers named groups of element names for identify operations, each keyed by a
        /// localized resource label; one element may belong to several groups, such as Manhole in
        /// both network groups.
        /// </summary>
        private void InitIdentifiableLayer()
        {
            IdentifiableLayerCases.AddNewList(Resources.IDENTIFIABLE_GROUP_NETWORK_AND_AREAS, new[]
            {
                "Manhole",
                "Pipe",
                "Basin",
                "Soakaway",
                "Outlet",
                "Orifice",
                "Weir",
                "Pump",
                "Valve",
                "Catchment",
                "SanitaryCatchment",
                "Building",
                "Green",
                "Road",
                "Water",
                "VirtualArea",
                "PointSource",
                "StormwaterTreatment",
                "ExternalAreas",
                "Bauwerk"
            });

            IdentifiableLayerCases.AddNewList(Resources.IDENTIFIABLE_GROUP_NETWORK, new[]
            {
                "Manhole",
                "Pipe",
                "Basin",
                "Soakaway",
                "Outlet",
                "Orifice",
                "Weir",
                "Pump",
                "Valve",
                "Bauwerk"
            });

            IdentifiableLayerCases.AddNewList(Resources.IDENTIFIABLE_GROUP_CATCHMENT, new[]
            {
                "Catchment",
                "ExternalAreas",
            });

            IdentifiableLayerCases.AddNewList(Resources.IDENTIFIABLE_GROUP_SANITARY_CATCHMENT, new[]
            {
                "SanitaryCatchment",
            });

            IdentifiableLayerCases.AddNewList(Resources.IDENTIFIABLE_GROUP_SITE, new[]
            {
                "Building",
                "Road",
                "Green",
                "Water",
                "VirtualArea",
                "PointSource",
                "StormwaterTreatment",
            });

            // Names of 2D flooding elements, kept apart from the network and area groups.
            IdentifiableLayerCases.AddNewList(Resources.IDENTIFIABLE_GROUP_2D, new[]
            {
                "Boundaries",
                "BoundaryConditions",
                "Breaklines",
                "GroundtypeAreas",
                "Inlets",
                "Measures",
                "Buildings",
                "SpecialResolutionZones",
                "ControlSections",
                "TerrainSections",
                "FloodingZones",
            });
        }

        /// <summary>
        /// Registers named groups of selectable layers; Throttle, HController and QController
        /// appear only in the structure group.
        /// </summary>
        private void InitSelectableLayers()
        {
            SelectableLayerCases.AddNewList(Resources.SELECTABLE_LAYER_GROUP_MANHOLE, new[] { "Manhole" });
            SelectableLayerCases.AddNewList(Resources.SELECTABLE_LAYER_GROUP_PIPE, new[] { "Pipe" });
            SelectableLayerCases.AddNewList(Resources.SELECTABLE_LAYER_GROUP_PIPE_AND_MANHOLE, new[] { "Manhole", "Pipe" });
            SelectableLayerCases.AddNewList(Resources.SELECTABLE_LAYER_GROUP_STRUCTURE, new[]
            {
                "Manhole",
                "Pipe",
                "Basin",
                "Soakaway",
                "Outlet",
                "Orifice",
                "Weir",
                "Throttle",
                "HController",
                "QController",
                "Pump",
                "Valve"
            });
            SelectableLayerCases.AddNewList(Resources.SELECTABLE_LAYER_GROUP_AREAS, new[]
            {
                "Catchment",
                "SanitaryCatchment",
                "Building",
                "Green",
                "Road",
                "Water",
                "VirtualArea",
                "PointSource",
                "ExternalAreas",
                "StormwaterTreatment"
            });
            SelectableLayerCases.AddNewList(Resources.SELECTABLE_LAYER_GROUP_CONNECTION_POINT, new[]
            {
                "ConnectionPoint"
            });
            SelectableLayerCases.AddNewList(Resources.SELECTABLE_LAYER_GROUP_CONNECTION_POINT_AND_AREAS, new[]
            {
                "Catchment",
                "SanitaryCatchment",
                "ConnectionPoint",
                "Building",
                "Green",
                "Road",
                "Water",
                "VirtualArea",
                "ExternalAreas",
                "PointSource",
                "StormwaterTreatment"
            });
        }

        /// <summary>
        /// Registers runoff source area types in named groups; each this[...] lookup needs the
        /// elements that CreateStructureByDescription added earlier in Init.
        /// </summary>
        private void AddAreaTypes()
        {
            RunoffAreaTypes.Add(Resources.GROUP_CATCHMENTS, new IFogRunoffSourceAreaType[]
            {
                new FogRunoffSourceAreaType
                {
                    // Only this entry sets IsCatchment to true; ExternalAreas, in the same group,
                    // leaves it unset.
                    IsCatchment = true,
                    Element = this["Catchment"],
                    Name = Resources.CATCHMENT_TYPE,
                },
                new FogRunoffSourceAreaType
                {
                    Element = this["ExternalAreas"],
                    Name = Resources.AREA_TYPE_EXTERNAL_AREA
                }
            });

            RunoffAreaTypes.Add(Resources.GROUP_SANITARY_CATCHMENTS, new IFogRunoffSourceAreaType[]
            {
                new FogRunoffSourceAreaType
                {
                    // Set to false on purpose, which separates sanitary catchments from the
                    // catchment group.
                    IsCatchment = false,
                    Element = this["SanitaryCatchment"],
                    Name = Resources.SANITARY_CATCHMENT_TYPE,
                },
            });

            RunoffAreaTypes.Add(Resources.GROUP_SITE_AREAS, new IFogRunoffSourceAreaType[]
            {
                new FogRunoffSourceAreaType
                {
                    // The four site area types are the only entries marked IsSite true.
                    IsSite = true,
                    Element = this["Building"],
                    Name = Resources.AREA_TYPE_BUILDING
                },
                new FogRunoffSourceAreaType
                {
                    IsSite = true,
                    Element = this["Road"],
                    Name = Resources.AREA_TYPE_ROAD
                },
                new FogRunoffSourceAreaType
                {
                    IsSite = true,
                    Element = this["Water"],
                    Name = Resources.AREA_TYPE_WATER
                },
                new FogRunoffSourceAreaType
                {
                    IsSite = true,
                    Element = this["Green"],
                    Name = Resources.AREA_TYPE_GREEN
                },
            });

            // The same resource string serves as both the group key and the type name; the 2D
            // groups below follow the same pattern.
            RunoffAreaTypes.Add(Resources.STRUCTURE, new IFogRunoffSourceAreaType[]
            {
                new FogRunoffSourceAreaType
                {
                    IsSite = false,
                    Element = this["Bauwerk"],
                    Name = Resources.STRUCTURE
                }
            });

            RunoffAreaTypes.Add(Resources.BOUNDARY_TYPE, new IFogRunoffSourceAreaType[]
            {
                new FogRunoffSourceAreaType
                {
                    IsSite = false,
                    Element = this["Boundaries"],
                    Name = Resources.BOUNDARY_TYPE
                }
            });

            RunoffAreaTypes.Add(Resources.BOUNDARY_CONDITION_TYPE, new IFogRunoffSourceAreaType[]
            {
                new FogRunoffSourceAreaType
                {
                    IsSite = false,
                    Element = this["BoundaryConditions"],
                    Name = Resources.BOUNDARY_CONDITION_TYPE
                }
            });

            // This group holds two 2D types, Buildings and Measures, under one key.
            RunoffAreaTypes.Add(Resources.BUILDING_AND_MEASURE_TYPE, new IFogRunoffSourceAreaType[]
            {
                new FogRunoffSourceAreaType
                {
                    IsSite = false,
                    Element = this["Buildings"],
                    Name = Resources.BUILDING_TYPE
                },
                new FogRunoffSourceAreaType
                {
                    IsSite = false,
                    Element = this["Measures"],
                    Name = Resources.MEASURE_TYPE
                },
            });

            RunoffAreaTypes.Add(Resources.GROUNDCLASS_AREA_TYPE, new IFogRunoffSourceAreaType[]
            {
                new FogRunoffSourceAreaType
                {
                    IsSite = false,
                    Element = this["GroundtypeAreas"],
                    Name = Resources.GROUNDCLASS_AREA_TYPE
                }
            });

            RunoffAreaTypes.Add(Resources.SPECIAL_RESOLUTION_AREA_TYPE, new IFogRunoffSourceAreaType[]
            {
                new FogRunoffSourceAreaType
                {
                    IsSite = false,
                    Element = this["SpecialResolutionZones"],
                    Name = Resources.SPECIAL_RESOLUTION_AREA_TYPE
                }
            });

            RunoffAreaTypes.Add(Resources.FLOODING_ZONE_AREA_TYPE, new IFogRunoffSourceAreaType[]
            {
                new FogRunoffSourceAreaType
                {
                    IsSite = false,
                    Element = this["FloodingZones"],
                    Name = Resources.FLOODING_ZONE_AREA_TYPE
                }
            });
        }

        /// <summary>
        /// Initializes a new project inside one edit operation, either through the editor or
        /// directly on the workspace, depending on useEditor.
        /// </summary>
        protected override void InitNew(bool useEditor)
        {
            FogWorkspaceEditingOperation edit = useEditor
                ? FogWorkspaceEditingOperation.Create(Workspace)
                : FogWorkspaceEditingOperation.CreateWithoutEditor(Workspace);

            try
            {
                edit.StartEditing();

                // Default 2D data is written before base.InitNew, so both land in the same edit
                // operation.
                InsertDefaultData();

                base.InitNew(useEditor);

                // Closing the edit with a localized label records the whole initialization as one
                // undo step.
                edit.StopEditing(Common.Properties.Resources.UNDO_REDO_INITIALIZING_PROJECT_DEFAULTS);
            }
            catch (Exception)
            {
                // Any failure aborts the edit and rethrows with the original stack, so the caller
                // still sees the exception.
                edit.AbortEditing();
                throw;
            }
        }

        private void InsertDefaultData()
        {
            DefaultData2DCreator creator = new DefaultData2DCreator();
            // Uses a new creator on each call and passes this structure as the target.
            creator.InsertDefaultData(this);
        }

        private void InitSimulationTimeSerieTypes()
        {
            // Maps Manhole to the hydraulic node series type and Pipe to the hydraulic link series
            // type, each with a fixed numeric first argument that is passed through as it stands.
            SimulationTimeSeriesTypes.AddDescription(5, BaseTimeSeriesType.HydraulicNode, "Manhole", Resources.NODE_ELEMENT_NAME, Resources.NODE_ELEMENT_NAME);
            SimulationTimeSeriesTypes.AddDescription(1, BaseTimeSeriesType.HydraulicLink, "Pipe", Resources.EDGE_ELEMENT_NAME, Resources.EDGE_ELEMENT_NAME);
        }

        private void SpecifyNamesOfPermanentTables()
        {
            // Registers the site area elements as default permanent tables.
            AddDefaultPermanentTableNames(new[]
            {
                "Building",
                "Road",
                "Water",
                "Green",
                "VirtualArea",
                "PointSource",
                "ExternalAreas"
            });
        }

        /// <summary>
        /// Overrides the base factory so data layer definitions are parsed with the HystemExtran 7
        /// parser.
        /// </summary>
        protected override IFogDataLayerDefinitionParser CreateDefinitionParser()
        {
            return new He7DataLayerDefinitionParser();
        }
    }
}
