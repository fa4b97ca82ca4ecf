using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection.Line
{
    /// <summary>
    /// Connection line type
    /// </summary>
    public abstract class FogConnectionLineType
    {
        /// <summary>
        /// Source element
        /// </summary>
        public IFogElement SourceElement { get; set; }

        /// <summary>
        /// Target element
        /// </summary>
        public IFogElement TargetElement { get; set; }
    }
}
