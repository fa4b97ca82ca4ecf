/*
 * Selection options for above/below network tracing that add stopping at weirs and at inactive
 * elements.
 */
using FOG.Project.Network.Selection;

namespace FOG.Project.HystemExtran7.Network
{
    public sealed class He7AboveBelowSelectionParameters : FogAboveBelowSelectionParameters
    {
        public bool StopOnWeir { get; set; }

        public bool StopOnInactiveElement { get; set; }
    }
}
