using FOG.Project.Catchment.Construction;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
	/// <summary>
    /// Defines Hystem-Extran specific connection point construction parameters.
    /// </summary>
    public class HeConnectionPointConstructionParameters : FogConnectionPointConstructionParameters
    {
        /// <summary>
        /// The sewer type of the connection point.
        /// </summary>
        public HeSewerType? Type { get; set; }
    }
}
