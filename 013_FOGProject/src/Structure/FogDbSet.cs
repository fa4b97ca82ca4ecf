/*
 * Thin subclass of FogDataLayerSet that hands a definition provider, a database context and a
 * layer initializer to its base; the two-argument constructor supplies an
 * ExternalDataLayerTableInitializer.
 */
using FOG.Interfaces;
using FOG.Project.Structure.Core;

namespace FOG.Project.Structure
{
    public class FogDbSet : FogDataLayerSet
    {
        public FogDbSet(IFogDbSetDefinitionProvider elementDefinitionProvider, IFogDbContext structure) : this(elementDefinitionProvider, structure, new ExternalDataLayerTableInitializer())
        {
        }

        public FogDbSet(IFogDbSetDefinitionProvider elementDefinitionProvider, IFogDbContext structure, IFogDataLayerInitializer initializer) : base(elementDefinitionProvider, structure, initializer)
        {
        }
    }
}
