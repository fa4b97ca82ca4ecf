/*
 * Serves as the abstract root of a project's data model. It holds the elements inherited from its
 * data layer context, plus the network, catchment, simulation and other subsystems that subclasses
 * assign through protected setters. The constructor creates empty containers and the naming
 * policy, and AddSubstructure merges a child structure description into this one. ClearDatabase
 * empties tables and reinitializes through the virtual InitNew hook. The terrain raster is loaded
 * lazily and cached until Update, and Destroy releases COM objects and drops references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.Objects.GroupEditing;
using FOG.Project.ProjectManagement;
using FOG.Project.Structure.Core;
using FOG.Project.Structure.Descriptions;
using FOG.Project.Network.Construction.Naming;

namespace FOG.Project.Structure
{
    public abstract class FogStructure : FogDataLayerContext<IFogElement>, IFogStructure, IFogStructureInitialize
    {
        protected bool m_areSiteLayersEmbedded;

        protected FieldNamesAssociations m_externalDBFieldNames;

        /// <summary>
        /// Cached terrain layer; m_rasterLoaded records whether the cache is current, and Update
        /// clears it to force a reread.
        /// </summary>
        private IRasterLayer m_rasterLayer;

        private bool m_rasterLoaded;

        protected abstract LocalizableStructureDescription StructureDescription { get; }

        /// <summary>
        /// Read only through GetMenu here; Destroy clears it and sets it to null.
        /// </summary>
        protected IDictionary<string, IFOGMenu> m_menuDictionary = new Dictionary<string, IFOGMenu>();

        /// <summary>
        /// One initializer instance is shared by every element created through
        /// CreateElementByDescription.
        /// </summary>
        private readonly IFogDataLayerInitializer m_initializer = new ProjectElementTableInitializer();

        /// <summary>
        /// Project must be non-null and have a configuration manager, because Extension is read
        /// from it. NamingPolitics receives this instance before any subclass constructor body has
        /// run.
        /// </summary>
        protected FogStructure(IFogProject project)
        {
            DefaultPermanentTableNames = new List<string>();
            SelectableLayerCases = new FOGNamedListsContainer<string>();
            IdentifiableLayerCases = new FOGNamedListsContainer<string>();
            RunoffAreaTypes = new ConnectableAreaTypesCollection();
            SimulationTimeSeriesTypes = new FogTimeSeriesDescriptions();

            Project = project;
            Extension = project.ConfigurationManager.Extension;
            NamingPolitics = new FogNamingPolitics(this);
            ElementGroupEditingPresentationFactory = new FogElementGroupEditingPresentationFactory();
        }

        public override void OpenDatabaseWorkspace()
        {
            Workspace = OpenWorkspaceFromDatabase(FogProjectFileStructureHelper.GetModelDatabasePath(Project));
        }

        public void AddSubstructure(LocalizableStructureDescription childStructureDescription)
        {
            // Propagation runs first, on the invariant descriptions of the main and child
            // structures together, so any changes it makes are present before localization builds
            // the description whose elements are added.
            MaintainIntegrityBetweenMainAndChildStructures(StructureDescription.InvariantStructureDescription, childStructureDescription.InvariantStructureDescription);
            var localizeDescription = LocalizeDescription(childStructureDescription);
            AddElementsFromSchema(localizeDescription);
        }

        protected LocalizedStructureDescription LocalizeDescription(LocalizableStructureDescription structureDescription)
        {
            var language = Project.GetLanguage();
            var defaultLanguage = Project.ConfigurationManager.DefaultTemplateLanguage;
            return new LocalizedStructureDescription(structureDescription, language, defaultLanguage);
        }

        protected void MaintainIntegrityBetweenMainAndChildStructures(StructureDescription mainStructureDescription, StructureDescription childStructureDescription)
        {
            new RelationshipsPropagatorToElements
            {
                Elements = mainStructureDescription.Elements.Concat(childStructureDescription.Elements).ToList(),
                Relationships = childStructureDescription.Relationships
            }.Propagate();
        }

        // To be used only when we are creating a new structure from scratch
        public void InitializeNewlyCreatedStructure()
        {
            // Passes false, while ClearDatabase passes true; the base hook does nothing, so the
            // effect depends on the subclass.
            InitNew(false);
        }

        /// <summary>
        /// Does nothing when the configuration manager does not implement
        /// IFogPluginFactoriesProvider; otherwise plugins are instantiated against this structure.
        /// </summary>
        public void InitPlugins()
        {
            (Extension.ConfigurationManager as IFogPluginFactoriesProvider)?.PluginFactories.InstantiatePlugins(this);
        }

        protected virtual void InitNew(bool useEditor)
        {
                
        }

        protected override IFogElement CreateElementByDescription(IFogDbSetDefinitionProvider elementDefinitionProvider)
        {
            return new FogElement(elementDefinitionProvider, this, m_initializer);
        }

        protected void AddDefaultPermanentTableNames(params string[] names)
        {
            foreach (var name in names)
                DefaultPermanentTableNames.Add(name);
        }

        protected void SetCalculationSpatialReference(int type)
        {
            // The created spatial reference is a COM object and is released in Destroy.
            CalculationSpatialReference = GeometryUtils.CreateSpatialReference(type);
        }

        public IBelnoTra Extension { get; private set; }
        public IFogProject Project { get; private set; }

        /// <summary>
        /// Null whenever Extension is null, as it is after Destroy.
        /// </summary>
        public IApplication Application => Extension?.Application;

        public IFogParameterSetManager ParameterSetManager { get; protected set; }

        public IFogElementGroupEditingPresentationFactory ElementGroupEditingPresentationFactory { get; protected set; }

        public override void Destroy()
        {
            // Base cleanup runs first, then COM objects are released before their references are
            // dropped, and the subsystem properties are set to null.
            base.Destroy();

            CommonUtils.ReleaseComObject(CalculationSpatialReference);
            CalculationSpatialReference = null;

            Project = null;
            Extension = null;
            m_menuDictionary?.Clear();
            m_menuDictionary = null;

            if (ObjectGroupFactory != null)
            {
                ObjectGroupFactory.Dispose();
                ObjectGroupFactory = null;
            }

            CommonUtils.ReleaseComObject(m_rasterLayer);
            m_rasterLayer = null;

            Network = null;
            Catchment = null;
            RunoffDataset = null;
            Simulation = null;
            CrossingSections = null;
            TabularData = null;
            TimeSeriesSet = null;
            LongitudinalSections = null;
            m_externalDBFieldNames = null;
            ProfileValuesProvider = null;
            m_rasterLayer = null;
            SelectableLayerCases = null;
            SimulationTimeSeriesTypes = null;
            IdentifiableLayerCases = null;

            // The list is cleared before being set to null, so any other holder of the same list
            // also sees it empty.
            DefaultPermanentTableNames.Clear();
            DefaultPermanentTableNames = null;
        }

        public IFOGMenu GetMenu(string name)
        {
            IFOGMenu menu;
            // Returns null for an unknown name instead of throwing.
            if (m_menuDictionary.TryGetValue(name, out menu))
                return menu;
            return null;
        }

        public IFogObjectGroupFactory ObjectGroupFactory { get; protected set; }

        public IFOGBaseValuesManager ValuesManager { get; } = new FOGBaseValuesManager();

        /// <summary>
        /// This builds the edited object factory directly instead of calling the virtual
        /// CreateEditedObjectFactory, so a subclass override affects only StartGroupEditing. In
        /// both methods the factory is assigned before Initialize runs.
        /// </summary>
        public virtual IFogGroupEditingContent CreateGroupEditingObjectFactory()
        {
            var content = new Objects.FogGroupEditingContent(this) { EditedObjectFactory = new Objects.GroupEditing.FogGroupEditedObjectFactory() };
            content.Initialize();
            return content;
        }

        public IFogGroupEditingContext StartGroupEditing()
        {
            var groupEditingContext = new FogGroupEditingContext(this)
            {
                EditedObjectFactory = CreateEditedObjectFactory()
            };
            groupEditingContext.Initialize();
            return groupEditingContext;
        }

        /// <summary>
        /// Override point for the edited object factory used by StartGroupEditing.
        /// </summary>
        protected virtual IFogGroupEditedObjectFactory CreateEditedObjectFactory()
        {
            return new FogGroupEditedObjectFactory();
        }

        public IFogNetwork Network { get; protected set; }

        public IFogSourceOrConsumerAreasEngine Catchment { get; protected set; }

        public IFogRunoffDataset RunoffDataset { get; protected set; }

        public IFogSimulation Simulation { get; protected set; }

        public IFogTopology Topology { get; protected set; }

        public IFOGSpecificObjectsCollection CrossingSections { get; protected set; }

        public IFOGTimeSeriesSet TimeSeriesSet { get; protected set; }

        public IFogLongitudinalSectionCollection LongitudinalSections { get; protected set; }

        public ILongitudinalProfileValuesProvider ProfileValuesProvider { get; protected set; }

        public IFogValidators Validators { get; protected set; }

        public IFOGSpecificObjectsCollection TabularData { get; protected set; }

        public void ClearDatabase()
        {
            // Keeps the tables named in DefaultPermanentTableNames and clears all the others.
            ClearDatabase(DefaultPermanentTableNames, true);
        }

        public IList<string> DefaultPermanentTableNames { get; private set; }

        /// <summary>
        /// A table is cleared when its membership in tables differs from isKeep, matched on the
        /// element dictionary keys. Example: tables = ["A"] with isKeep true clears every element
        /// except A; with isKeep false, only A is cleared. Afterwards the map selection is cleared,
        /// the map is refreshed and InitNew(true) runs, even when no table was cleared.
        /// </summary>
        public void ClearDatabase(IList<string> tables, bool isKeep)
        {
            foreach (var table in m_elements)
                if (tables.Contains(table.Key) != isKeep)
                    GdbUtils.ClearTable(table.Value.ESRITable);

            ApplicationContext.Current.DefaultMapContext.ClearMapSelection();
            ApplicationContext.Current.DefaultMapContext.Refresh();
            InitNew(true);
        }

        /// <summary>
        /// Reloads when nothing is loaded yet or Update has reset the flag. A failed or empty load
        /// leaves null, and the next read tries again.
        /// </summary>
        public IRasterLayer RasterLayer
        {
            get
            {
                if (!m_rasterLoaded || m_rasterLayer == null)
                    LoadRaster();
                return m_rasterLayer;
            }
        }

        public ISpatialReference CalculationSpatialReference { get; set; }

        public IFogNamedListsContainer<string> SelectableLayerCases { get; private set; }

        public IFogNamedListsContainer<string> IdentifiableLayerCases { get; private set; }

        public IFogConnectableAreaTypesCollection RunoffAreaTypes { get; }

        public IFogTimeSeriesDescriptions SimulationTimeSeriesTypes { get; private set; }

        private void LoadRaster()
        {
            try
            {
                if (m_rasterLoaded && m_rasterLayer != null)
                    return;

                // The new raster is read before the old layer is released, so an exception from
                // the read reaches the catch block while the old layer is still set, and it is
                // released there.
                var raster = new TerrainRasterLocator().ReadRaster(Project);

                if (m_rasterLayer != null)
                {
                    CommonUtils.ReleaseComObject(m_rasterLayer);
                    m_rasterLayer = null;
                    m_rasterLoaded = false;
                }
                // A null result leaves m_rasterLayer null and m_rasterLoaded false.
                if (raster != null)
                {
                    m_rasterLayer = raster;
                    m_rasterLoaded = true;
                }
            }
            catch
            {
                // Any exception is swallowed; the layer is released and set to null, while
                // m_rasterLoaded keeps its value.
                CommonUtils.ReleaseComObject(m_rasterLayer);
                m_rasterLayer = null;
            }
        }

        public IExternalDbFieldNames ExternalDBFieldNames { get { return m_externalDBFieldNames; } }

        public IFogItemEditors Editors { get; protected set; }

        public virtual void Update()
        {
            // Only marks the raster as stale; the layer is reread on the next RasterLayer access.
            m_rasterLoaded = false;
        }

        public bool IsPluginFlooding2DEnabled { get; set; }

        public IList<string> GetElementNamesByClassType(ObjectClassType classType)
        {
            // Returns a new list, which is empty when no element has the class type.
            return Elements.Where(element => element.ClassType == classType).Select(element => element.InternalName).ToList();
        }

        public IFogNamingPolitics NamingPolitics { get; protected set; }
    }
}
