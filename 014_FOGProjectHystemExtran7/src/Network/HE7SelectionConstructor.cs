/*
 * Chooses the element filter used to build a selection: the inherited filter by default, or
 * IgnoreStructureBarersSelectionFilter when IgnoreStructureBarers is set before the filter is
 * created.
 */
using FOG.Common.ArcGisSystem;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Network.Selection;

namespace FOG.Project.HystemExtran7.Network
{
    internal sealed class He7SelectionConstructor : FogSelectionConstructor
    {
        public bool IgnoreStructureBarers { get; set; }

        protected override IFogElementSelectionFilter InstantiateElementFilter ()
        {
            if (!IgnoreStructureBarers)
            {
                return base.InstantiateElementFilter ();
            }

            return new IgnoreStructureBarersSelectionFilter();
        }
    }
}
