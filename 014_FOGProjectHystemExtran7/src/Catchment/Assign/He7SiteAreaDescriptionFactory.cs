/*
 * Plugs He7SiteAreaDescription into the generic area description factory, passing each shape as
 * the geometry used for connection points.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7SiteAreaDescriptionFactory : FogRunoffAreaDescriptionFactory<He7SiteAreaDescription>
    {
        protected override He7SiteAreaDescription CreateArea(int oid, string id, IGeometry shape)
        {
            return new He7SiteAreaDescription(oid, id, shape);
        }
    }
}
