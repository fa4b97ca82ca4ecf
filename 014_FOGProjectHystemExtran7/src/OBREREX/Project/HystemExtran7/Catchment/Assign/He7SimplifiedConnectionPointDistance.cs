/*
 * Pairs a connection's identifier and sewer type with a distance and an anchor geometry.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    public class He7SimplifiedConnectionPointDistance : IHe7SimplifiedConnectionPointDistance
    {
        /// <summary>
        /// Only Id is set; Distance stays 0 and the anchor geometry null until assigned.
        /// </summary>
        public He7SimplifiedConnectionPointDistance(string id)
        {
            this.Id = id;
        }

        public string Id { get; set; }
        public HeSewerType SewerType { get; set; }

        public double Distance { get; set; }

        public IGeometry AnchorOnConnectionPoint { get; set; }
    }
}
