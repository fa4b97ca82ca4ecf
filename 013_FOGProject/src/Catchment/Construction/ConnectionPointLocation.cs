/*
 * Pairs a parent ID with a geometry, and both are required. The constructor throws
 * ArgumentNullException for a null parent ID or a null geometry, so neither property is ever null.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Catchment.Construction
{
    public class ConnectionPointLocation
    {
        public ConnectionPointLocation(string parentId, IGeometry geometry)
        {
            if(parentId == null) {
                throw new System.ArgumentNullException("parentId");
            }
            if (geometry == null)
            {
                throw new System.ArgumentNullException("geometry");
            }
            ParentId = parentId;
            Geometry = geometry;
        }

        public string ParentId { get; }

        public IGeometry Geometry { get; }
    }
}
