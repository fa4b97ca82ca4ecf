using ESRI.ArcGIS.Carto;

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing
{
	/// <summary>
	/// A group layer of the map as the movie dialog lists it: the layer, its path-like display
	/// name, for example "/Results/Timesteps", and the entry of the group that holds it.
	/// </summary>
	public class LayerInfo
	{
		public ILayer Layer { get; set; }

		public string DisplayName { get; set; }

		/// <summary>
		/// Null for a layer at the top of the map.
		/// </summary>
		public LayerInfo ParentLayerInfo { get; set; }
	}
}
