/*
 * Adapts the generic Thiessen-polygon assigner to HE7 catchments. A He7CatchmentDescriptionFactory
 * creates the area descriptions. Each new piece gets its own He7SingleRunoffAreaAssignment built
 * from the assignment of its connection point.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7ThiessenPolygonsAssignerForCatchments : ThiessenPolygonsAssigner<He7CatchmentDescription>
    {
        public He7ThiessenPolygonsAssignerForCatchments(IFogStructure structure)
            : base(structure)
        {
            this.AreaDescriptionFactory = new He7CatchmentDescriptionFactory();
        }

        protected override He7CatchmentDescription CreateNewAreaDescription(He7CatchmentDescription parentArea, int oid, string id, IGeometry geometryForConnectionPoint, IHe7PartialAreaAssignment connectionPointAssignment)
        {
            // The factory builds the description from the id, the piece geometry and the parent.
            // The OID is set afterwards from the caller's value.
            He7CatchmentDescription descr = AreaDescriptionFactory.CreateNewArea(id, geometryForConnectionPoint, parentArea);
            descr.OID = oid;
            
            // A null connection-point assignment leaves the piece unassigned. Otherwise a new
            // He7SingleRunoffAreaAssignment is constructed from it for this piece.
            descr.Assignment = connectionPointAssignment != null ?
                new He7SingleRunoffAreaAssignment(connectionPointAssignment) : null;

            return descr;
        }
    }
}
