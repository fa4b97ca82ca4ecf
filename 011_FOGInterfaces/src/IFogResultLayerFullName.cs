using System.Linq;

namespace FOG.Interfaces
{
	/// <summary>
	/// Specifies fields for layer name (displayed name).
	/// Allows to select layer name from container of this interface.
	/// </summary>
	public interface IFogResultLayerFullName
	{
		/// <summary>
		/// Name of the result layer.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Description of the result layer.
		/// </summary>
		string Description { get; set; }

		/// <summary>
		/// In which context, the result is displayed.
		/// </summary>
		string LayerCategory { get; set; }

		/// <summary>
		/// Unit of the result displayed.
		/// </summary>
		/// <remarks>
		/// Unit is checked here, because different layers will display result of a different unit.
		/// </remarks>
		string Unit { get; set; }

		/// <summary>
		/// Indicates whether the layer is visible.
		/// </summary>
		bool IsVisible { get; set; }
	}
}
