/*
 * Describes a catchment by object id, id and the geometry used to place its connection point.
 * ParentArea is narrowed to this type.
 */
using System.Diagnostics;

using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Catchment
{
    [DebuggerDisplay("OID = {OID}, ID = {ID}")]
    public class FogCatchmentDescription : RunoffAreaDescription
    {
        public FogCatchmentDescription(int oid, string id, IGeometry geometryForConnectionPoint)
            : base(oid, id, geometryForConnectionPoint)
        {
            // Sets the same three values that were already passed to the base constructor.
            this.OID = oid;
            this.ID = id;
            this.GeometryForConnectionPoint = geometryForConnectionPoint;
        }

        new public FogCatchmentDescription ParentArea
        {
            // Returns null when the base parent is not a FogCatchmentDescription.
            get { return base.ParentArea as FogCatchmentDescription; }
            set { base.ParentArea = value; }
        }
    }
}
