using System;

namespace FOG.Interfaces
{
	/// <summary>
	/// Information about the result layer.
	/// The easiest way to display layer such as LIS layer.
	/// </summary>
	public interface IFogResultLayerInfo
	{
		/// <summary>
		/// Name of the layer, main identifier.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Unit in which result is displayed.
		/// </summary>
		string Unit { get; }

		/// <summary>
		/// Manages whether the particular layer of a DUN/SWMM result checkbox is checked in the Results Layers panel.
		/// </summary>
		bool IsVisible { get; set; }

		/// <summary>
		/// Layer name, may be null.
		/// </summary>
		IFogResultLayerFullName FullName { get; }

		/// <summary>
		/// Type of the Results. Specifies if there is one, or two elements are displayed in the result layer.
		/// </summary>
		SimulationResultsValueType Type { get; set; }

		/// <summary>
		/// Legend of the layer
		/// </summary>
		IFOGResultLayerLegend Legend { get; }
	}
}
