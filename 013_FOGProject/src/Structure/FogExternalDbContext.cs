/*
 * Describes an external database as a data layer context. The constructor checks and stores the
 * context definition and a set initializer. Init builds the structure description once, using the
 * definition's schema generator, and then adds one set per description element. The workspace is
 * either opened from the definition's path or supplied directly by the caller.
 */
namespace FOG.Project.Structure
{
    using System;
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Interfaces;
    using FOG.Project.Structure.Core;
    using FOG.Project.Structure.Descriptions;

    public class FogExternalDbContext : FogDataLayerContext<IFogDataLayerSet>
    {
        private readonly IFogDataLayerInitializer m_initializer;

        /// <summary>
        /// Uses an external-table initializer when the caller does not supply one.
        /// </summary>
        public FogExternalDbContext(FogDbContextDefinition contextDefinition)
            : this(contextDefinition, new ExternalDataLayerTableInitializer())
        {
        }

        public FogExternalDbContext(FogDbContextDefinition contextDefinition, IFogDataLayerInitializer initializer)
        {
            if (contextDefinition == null)
            {
                throw new ArgumentNullException("contextDefinition");
            }

            if (initializer == null)
            {
                throw new ArgumentNullException("initializer");
            }

            m_initializer = initializer;
            // Validation runs before the definition is stored, so an invalid definition stops
            // construction.
            contextDefinition.Validate();
            ContextDefinition = contextDefinition;
        }

        private IDatabaseStructureDefinition StructureDescription { get; set; }
        protected FogDbContextDefinition ContextDefinition { get; }

        public override void Init()
        {
            // The description must exist first, or the schema step would receive null.
            InitializeStructureIfNecessary();
            CreateStructureByDescription();
        }

        private void CreateStructureByDescription()
        {
            AddElementsFromSchema(StructureDescription);
        }

        public override void OpenDatabaseWorkspace()
        {
            Workspace = OpenWorkspaceFromDatabase(ContextDefinition.Path);
        }

        public void SetDatabaseWorkspace(IWorkspace workspace)
        {
            Workspace = workspace;
        }

        private void InitializeStructureIfNecessary()
        {
            // Only the first Init calls the generator; later calls reuse the description.
            if (StructureDescription == null)
            {
                StructureDescription = ContextDefinition.SchemaDefinitionGenerator.CreateStructureDefinition();
            }
        }
        protected override IFogDataLayerSet CreateElementByDescription(IFogDbSetDefinitionProvider elementDefinitionProvider)
        {
            // Every set shares this context's single initializer instance.
            return new FogDbSet(elementDefinitionProvider, this, m_initializer);
        }
    }
}
