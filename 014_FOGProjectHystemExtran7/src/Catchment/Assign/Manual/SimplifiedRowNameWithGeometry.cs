/*
 * A row name that also carries an ESRI geometry; HeManualAssignmentComponentConstructor reads it
 * to set a source component's shape.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Project.Catchment.Assignment.Manual;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual
{
    public class SimplifiedRowNameWithGeometry : SimplifiedRowName
    {
        public SimplifiedRowNameWithGeometry(int oid, string id) : base(oid, id)
        {
        }

        public IGeometry Geometry { get; set; }
    }
}
