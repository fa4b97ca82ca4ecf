using FOG.Interfaces;

namespace FOG.Interfaces
{
	using ESRI.ArcGIS.Display;
	using ESRI.ArcGIS.Carto;

/// <summary>
/// Legend of a result layer.
/// </summary>
public interface IFOGResultLayerLegend : IFogResultLegendInitialize
{
	int LegendItemsCount { get; }
	bool BuildRendererAutomatically{ get; set; }
	bool BuildColorRampAutomatically{ get; set; }
	bool InheritSymbolsFromBaseClass { get; set; }

	/// <summary>
	/// Copies the symbol from the base layer when inheritance is turned on.
	/// </summary>
	ISymbol InheritSymbol(IFeatureLayer baseFeatureLayer);
	/// <summary>
	/// Marks the legend for rebuilding.
	/// </summary>
	void InvalidateLegend();

	/// <summary>
	/// Gets or sets IDefaultSymbolProvider interface instance
	/// to support <c>FOGLegendItem</c> legend item type.
	/// </summary>
	IDefaultSymbolProvider DefaultSymbolProvider
	{
		get;
		set;
	}
	/// <summary>
	/// Index from 0 up to LegendItemsCount.
	/// </summary>
	IFogResultLegendItem this[int index]{get;}
}
}
