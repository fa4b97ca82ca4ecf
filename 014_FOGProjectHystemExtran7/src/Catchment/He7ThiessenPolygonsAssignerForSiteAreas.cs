/*
 * Adapts Thiessen polygon assignment to site areas. The constructor installs the site area
 * factory. Each new area description is created through that factory, then given the feature OID
 * and a new assignment built from the connection point's assignment.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment
{
    public class He7ThiessenPolygonsAssignerForSiteAreas : ThiessenPolygonsAssigner<He7SiteAreaDescription>
    {
        public He7ThiessenPolygonsAssignerForSiteAreas(IFogStructure structure)
            : base(structure)
        {
            AreaDescriptionFactory = new He7SiteAreaDescriptionFactory();
        }

        protected override He7SiteAreaDescription CreateNewAreaDescription(He7SiteAreaDescription parentArea,
            int oid, string id, IGeometry geometryForConnectionPoint, IHe7PartialAreaAssignment connectionPointAssignment)
        {
            He7SiteAreaDescription areaDescription = AreaDescriptionFactory.CreateNewArea(id,
                geometryForConnectionPoint,
                parentArea);
            // The factory call takes no OID, so it is set afterwards.
            areaDescription.OID = oid;
            areaDescription.Assignment = new He7RunoffAreaAssignment(connectionPointAssignment);
            return areaDescription;
        }
    }
}
