using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
	/// <summary>
	/// Densifies nearby runoff source features after updating a model feature. Densification results in adding additional hidden point to runoff source feature, touching the model features.
	/// </summary>
	public interface IFogCatchmentShapeDensifier
	{
		/// <summary>
		/// Structure holding the catchments to densify; must be set before use.
		/// </summary>
		IFogStructure Structure { get; set; }

		/// <summary>
		/// Adds extra points to boundary catchments when the new creating catchment is near a boundary catchment.
		/// </summary>
		/// <param name="areaType">The Area Type</param>
		/// <param name="geometry">Geometry of new catchment</param>
		/// <param name="excludingFeatureOid">ID of the current catchment</param>
		void AddExtraPointsToBoundaryCatchments(
			IFogRunoffSourceAreaType areaType, IGeometry geometry, int excludingFeatureOid);
	}
}
