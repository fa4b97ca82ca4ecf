using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Assign.Thiessen;

namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    ///   Assign adjacent areas from a feature class with a fog_id field to channel intersection points.
    ///   Thiessen polygons are created to ensure a continuous area near the channels.
    ///   The start point of the channel is taken as a connection point, if there is no intersection.
    /// </summary>
    internal class AdjacentBoundsIgnoreThiessenPolygonsCatchmentAssigner
        : BoundsIgnoreThiessenPolygonsAssigner<He7CatchmentDescription>
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref = "AdjacentBoundsIgnoreThiessenPolygonsCatchmentAssigner" /> class.
        /// </summary>
        /// <param name = "structure">Hysystem structure, the ElementIds are assigned.</param>
        public AdjacentBoundsIgnoreThiessenPolygonsCatchmentAssigner(IFogStructure structure)
            : base(structure)
        {
            // The base assigner builds all area descriptions through this factory, so it must be
            // set here before any Create method runs; leaving it null would fail on the first
            // split area.
            AreaDescriptionFactory = new He7CatchmentDescriptionFactory();
        }
        
        /// <summary>
        /// Builds a split-off area that has no feature of its own; it is tied to its parent
        /// description and linked to exactly one connection point.
        /// </summary>
        protected override He7CatchmentDescription CreateNewAreaDescription(He7CatchmentDescription parentArea,
                                                                                  int oid,
                                                                                  string id,
                                                                                  IGeometry geometryForConnectionPoint,
                                                                                  IHe7PartialAreaAssignment connectionPointAssignment)
        {
            var artificialArea = AreaDescriptionFactory.CreateNewArea(id, geometryForConnectionPoint, parentArea);
            artificialArea.Assignment = new He7SingleRunoffAreaAssignment(connectionPointAssignment);
            artificialArea.OID = oid;
            return artificialArea;
        }

        /// <summary>
        /// Builds the description for an area that already exists as a feature; unionArea is not
        /// used here, and the description is created from parentFeature instead.
        /// </summary>
        protected override He7CatchmentDescription CreateRealParentAreaDescription(He7CatchmentDescription unionArea,
                                                                                         IFeature parentFeature,
                                                                                         string id,
                                                                                         IGeometry geometryForConnectionPoint,
                                                                                         IHe7PartialAreaAssignment connectionPointAssignment)
        {
            var realParent = AreaDescriptionFactory.CreateExistingArea(parentFeature,
                                                                             id,
                                                                             geometryForConnectionPoint,
                                                                             AreaElement);
            // Each existing parent gets a single assignment to one connection point, the same as
            // newly split areas.
            realParent.Assignment = new He7SingleRunoffAreaAssignment(connectionPointAssignment);
            return realParent;
        }
    }
}
