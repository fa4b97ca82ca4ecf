using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.PointSource
{
    /// <summary>
    /// Stores all newly created point source data.
    /// </summary>
    internal class NewPointRunoffSource
    {
        /// <summary>
        /// -1 marks a source whose row has not been inserted yet.
        /// </summary>
        public NewPointRunoffSource()
        {
            Oid = -1;
        }
        /// <summary>
        /// Gets or sets the ID of the created point source.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets the point source geometry.
        /// </summary>
        public IPoint Shape { get; set; }

        /// <summary>
        /// Gets the OID of the created point source.
        /// </summary>
        public int Oid { get; set; }
        
        /// <summary>
        /// Gets the assignment of the created point source.
        /// </summary>
        public IFogSingleConnectionRunoffAreaAssignment Assignment { get; set; }
    }
}
