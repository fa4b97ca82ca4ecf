/*
 * Factory contracts that build runoff area descriptions from an ID and a shape. A new area is tied
 * either to an element or to a parent description, and an existing area is built from a
 * geodatabase feature.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
	/// <summary>
	/// Creates runoff area descriptions.
	/// </summary>
	public interface IFogRunoffAreaDescriptionFactory
	{
		IRunoffAreaDescription CreateNewArea(string id, IGeometry shape, IFogElement element);
		IRunoffAreaDescription CreateNewArea(string id, IGeometry shape, IRunoffAreaDescription parent);
		IRunoffAreaDescription CreateExistingArea(IFeature feature, string id, IGeometry shape, IFogElement element);
		IRunoffAreaDescription CreateLightExistingArea(IFeature feature, string id, IGeometry shape, IFogElement element);
	}

	/// <summary>
	/// Creates runoff area descriptions of the given type.
	/// </summary>
	public interface IFogRunoffAreaDescriptionFactory<T> where T : IRunoffAreaDescription
	{
		/// <summary>
		/// The generic form returns the concrete description type T, which is constrained to
		/// IRunoffAreaDescription, so its results fit wherever the non-generic factory's results
		/// are used.
		/// </summary>
		T CreateNewArea(string id, IGeometry shape, IFogElement element);
		T CreateNewArea(string id, IGeometry shape, IRunoffAreaDescription parent);
		T CreateExistingArea(IFeature feature, string id, IGeometry shape, IFogElement element);
		T CreateLightExistingArea(IFeature feature, string id, IGeometry shape, IFogElement element);
	}
}
