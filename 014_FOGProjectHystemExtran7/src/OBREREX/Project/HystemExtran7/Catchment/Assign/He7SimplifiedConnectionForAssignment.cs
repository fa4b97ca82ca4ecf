/*
 * Carries a connection's identifier, sewer type and ArcGIS geometry as plain settable properties.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    public class He7SimplifiedConnectionForAssignment : IHe7SimplifiedConnectionForAssignment
    {
        /// <summary>
        /// Only Id is set; SewerType and Shape keep their defaults until assigned.
        /// </summary>
        public He7SimplifiedConnectionForAssignment(string id)
        {
            this.Id = id;
        }

        public string Id { get; set; }
        public HeSewerType SewerType { get; set; }
        public IGeometry Shape { get; set; }
    }
}
