namespace FOG.Interfaces
{
	/// <summary>
	/// Allows FOG to populate and colorize the layer legend.
	/// </summary>
	public interface IFogResultLayerColorScheme
	{
		/// <summary>
		/// Populates and colorizes the layer legend
		/// </summary>
		/// <param name="layerLegend"> Layer legend </param>
		void PopulateLegend(IFOGResultLayerLegend layerLegend);
	}
}
