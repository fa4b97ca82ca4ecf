using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    /// <summary>
    /// Holds the optional values to fill into new point sources.
    /// </summary>
    internal class PointSourceConstructionParameters
    {
        /// <summary>
        /// Custom values to fill while creating new point sources.
        /// </summary>
        public IFogPartialRowBuffer CustomValues { get; set; }
    }
}
