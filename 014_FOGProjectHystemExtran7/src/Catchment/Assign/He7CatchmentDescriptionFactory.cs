/*
 * Supplies He7CatchmentDescription instances, built from OID, ID and shape, to the generic
 * runoff-area description factory.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7CatchmentDescriptionFactory : FogRunoffAreaDescriptionFactory<He7CatchmentDescription>
    {
        protected override He7CatchmentDescription CreateArea(int oid, string id, IGeometry shape)
        {
            return new He7CatchmentDescription(oid, id, shape);
        }
    }
}
