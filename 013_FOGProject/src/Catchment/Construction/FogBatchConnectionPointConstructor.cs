/*
 * Base for builders that create connection points for a selection, using the Structure assigned
 * before the call.
 */
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction
{
    public abstract class FogBatchConnectionPointConstructor
    {
        public IFogStructure Structure
        {
            get;
            set;
        }

        public abstract void CreateConnectionPointsBySelection(IFogConnectionPointConstructionParameters parameters);
    }
}
