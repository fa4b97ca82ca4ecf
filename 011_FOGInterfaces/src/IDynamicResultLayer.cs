/*
 * Configures a result layer whose values change over time steps. It sets the source feature class
 * and ID field, the current step, the absolute-value mode, the renderer, the value converter and
 * the layer info. The legend group and the pipe directions can only be set.
 */
namespace FOG.Interfaces
{
	#region Using
	using ESRI.ArcGIS.Carto;
	using ESRI.ArcGIS.Geodatabase;
	#endregion

public interface IDynamicResultLayer
{
	IFeatureClass SourceFeatureClass { get; set; }

	string IdField { get; set; }

	long CurrentDataTimeStep { get; set; }

	bool TreatResultsAsAbsolute { get; set; }

	IValueOrientedRenderer DynamicValueBasedRenderer { get; set; }

	ILegendGroup SymbolizationLegendGroup { set; }

	IFogPipeDirections PipeDirections { set; }

	IValueRepresentationConverter ValueConverter { get; set; }

	IFOGDynamicResultLayerInfo LayerInfo { get; set; }
}
}
