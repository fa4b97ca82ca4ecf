using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    /// <summary>
    /// Basic information for runoff source to area assignment
    /// </summary>
    public class HeNewSourceConnection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HeNewSourceConnection"/> class.
        /// </summary>
        public HeNewSourceConnection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HeNewSourceConnection"/> class.
        /// </summary>
        /// <param name="inletId">The inlet identifier.</param>
        /// <param name="areaId">The area identifier.</param>
        /// <param name="areaElementName">Name of the area element.</param>
        public HeNewSourceConnection(string inletId, string areaId, string areaElementName)
        {
            // All three values are stored exactly as passed, and none of them is checked for null.
            InletId = inletId;
            AreaId = areaId;
            AreaElementName = areaElementName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HeNewSourceConnection"/> class.
        /// </summary>
        /// <param name="inletId">The inlet identifier.</param>
        /// <param name="areaId">The area identifier.</param>
        /// <param name="areaElement">The area element.</param>
        public HeNewSourceConnection(string inletId, string areaId, IFogElement areaElement) : this(inletId, areaId, areaElement.InternalName)
        {
        }

        /// <summary>
        /// The inlet identifier.
        /// </summary>
        public string InletId { get; set; }

        /// <summary>
        /// The area identifier
        /// </summary>
        public string AreaId { get; set; }

        /// <summary>
        /// Name of the area element.
        /// </summary>
        public string AreaElementName { get; set; }
    }
}
