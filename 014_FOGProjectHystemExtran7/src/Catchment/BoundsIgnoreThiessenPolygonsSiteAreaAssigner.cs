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
	internal class BoundsIgnoreThiessenPolygonsSiteAreaAssigner
		: BoundsIgnoreThiessenPolygonsAssigner<He7SiteAreaDescription>
	{
		/// <summary>
		///   Initializes a new instance of the <see cref = "BoundsIgnoreThiessenPolygonsSiteAreaAssigner" /> class.
		/// </summary>
		/// <param name = "structure">Hysystem structure, the ElementIds are assigned.</param>
		public BoundsIgnoreThiessenPolygonsSiteAreaAssigner(IFogStructure structure)
			: base(structure)
		{
			// Site areas use their own factory; the base assigner creates every site area
			// description through it, so it must be set in the constructor.
			AreaDescriptionFactory = new He7SiteAreaDescriptionFactory();
		}

		/// <summary>
		/// Creates a split-off site area without a feature of its own, linked to its parent
		/// description and to one connection point.
		/// </summary>
		protected override He7SiteAreaDescription CreateNewAreaDescription(He7SiteAreaDescription parentArea,
		                                                                      int oid,
		                                                                      string id,
		                                                                      IGeometry geometryForConnectionPoint,
		                                                                      IHe7PartialAreaAssignment connectionPointAssignment)
		{
			var artificialArea = AreaDescriptionFactory.CreateNewArea(id, geometryForConnectionPoint, parentArea);
			artificialArea.Assignment = new He7SingleRunoffAreaAssignment(connectionPointAssignment);
			// OID is set directly here, with no cast, and the value comes from the caller.
			artificialArea.OID = oid;
			return artificialArea;
		}

		/// <summary>
		/// Wraps an existing site area feature; unionArea is not used, and the description is built
		/// from parentFeature and AreaElement.
		/// </summary>
		protected override He7SiteAreaDescription CreateRealParentAreaDescription(He7SiteAreaDescription unionArea,
		                                                                             IFeature parentFeature,
		                                                                             string id,
		                                                                             IGeometry geometryForConnectionPoint,
		                                                                             IHe7PartialAreaAssignment connectionPointAssignment)
		{
			var realParent = AreaDescriptionFactory.CreateExistingArea(parentFeature,
			                                                           id,
			                                                           geometryForConnectionPoint,
			                                                           AreaElement);
			// Every existing site area is given a single runoff assignment to the connection point
			// it receives.
			realParent.Assignment = new He7SingleRunoffAreaAssignment(connectionPointAssignment);
			return realParent;
		}
	}
}
