using ESRI.ArcGIS.Display;

namespace FOG.Interfaces
{
	/// <summary>
	/// Runoff site layer.
	/// </summary>
	public interface IFogSiteLayer
	{
		/// <summary>
		/// Name that IFogRunoffDataset.GetLayer looks the layer up by.
		/// </summary>
		string Name { get; }
		SiteLayerType LayerType { get; }
		IFogElement Element { get; }
		ISymbol GraphicSymbol { get; }
	}
}
