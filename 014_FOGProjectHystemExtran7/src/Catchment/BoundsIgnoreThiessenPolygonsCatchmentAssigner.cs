/*
 * Specializes the generic bounds-ignoring Thiessen assigner for catchment descriptions. It
 * installs a He7CatchmentDescriptionFactory at construction and overrides the two creation hooks.
 * One hook builds newly split areas and the other describes the existing parent feature. Both give
 * the description a single-sewer assignment built from the connection point's partial assignment.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Assign.Thiessen;
using FOG.Project.HystemExtran7.Catchment.Assign;

namespace FOG.Project.HystemExtran7.Catchment
{
    internal class BoundsIgnoreThiessenPolygonsCatchmentAssigner : BoundsIgnoreThiessenPolygonsAssigner<He7CatchmentDescription>
    {
        public BoundsIgnoreThiessenPolygonsCatchmentAssigner( IFogStructure structure )
            : base( structure )
        {
            AreaDescriptionFactory = new He7CatchmentDescriptionFactory();
        }

        /// <summary>
        /// The new area's description comes from CreateNewArea with parentArea as its parent.
        /// </summary>
        protected override He7CatchmentDescription CreateNewAreaDescription(He7CatchmentDescription parentArea, 
                                                                        int oid,
                                                                        string id,
                                                                        IGeometry geometryForConnectionPoint, 
                                                                        IHe7PartialAreaAssignment connectionPointAssignment)
        {
            var result = AreaDescriptionFactory.CreateNewArea(id, geometryForConnectionPoint, parentArea);
            // The new area takes the inlet of its connection point.
            result.Assignment = new He7SingleRunoffAreaAssignment(connectionPointAssignment);
            // The oid passed in is stored on the new description; the parent hook sets no OID
            // itself.
            result.OID = oid;
            return result;
        }

        /// <summary>
        /// The parent is described through CreateExistingArea from its feature and AreaElement,
        /// rather than built as a new area.
        /// </summary>
        protected override He7CatchmentDescription CreateRealParentAreaDescription(He7CatchmentDescription unionArea, 
                                                                               IFeature parentFeature, 
                                                                               string id,
                                                                               IGeometry geometryForConnectionPoint, 
                                                                               IHe7PartialAreaAssignment connectionPointAssignment)
        {
            var result = AreaDescriptionFactory.CreateExistingArea(parentFeature, id, geometryForConnectionPoint, AreaElement);
            result.Assignment = new He7SingleRunoffAreaAssignment(connectionPointAssignment);
            return result;
        }
    }
}
