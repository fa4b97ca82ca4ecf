using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    /// <summary>
    /// Holds the optional values to fill into new subcatchments.
    /// </summary>
    internal class VirtualAreaConstructionParameters
    {
        /// <summary>
        /// Custom values to fill while creating new subcatchments.
        /// </summary>
        public IFogPartialRowBuffer CustomValues { get; set; }
    }
}
