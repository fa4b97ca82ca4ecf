/*
 * Read-only view of the project's runoff site layers, split into storm and separate lists with
 * counts, plus lookup by name, a default symbol and Setup.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Display;

namespace FOG.Interfaces
{
	/// <summary>
	/// Runoff site layers of the project.
	/// </summary>
	public interface IFogRunoffDataset
	{
		int LayerCount { get; }
		int StormLayerCount { get; }
		int SeparateLayerCount { get; }
		IList<string> LayerNames { get; }
		IList<IFogSiteLayer> Layers { get; }
		IList<IFogStormSiteLayer> StormLayers { get; }
		IList<IFogSeparateSiteLayer> SeparateLayers { get; }
		IFogSiteLayer GetLayer(string name);
		ISymbol DefaultGraphicSymbol { get; }
		void Setup();
	}
}
