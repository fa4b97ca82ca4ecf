using ESRI.ArcGIS.Display;

namespace FOG.Interfaces
{
	/// <summary>
	/// Line symbol drawn with a direction arrow.
	/// </summary>
	public interface IFogDirectedLineSymbol
	{
		/// <summary>
		/// True specifies that the symbol should point from the First Point to the Last Point. False denotes the reverse orientation.
		/// </summary>
		bool FromToDirection { get; set; }

		/// <summary>
		/// Line symbol to use as a typical (FromTo orientation). The system uses an inverted version of the given symbol for the reverse orientation.
		/// </summary>
		ILineSymbol BaseSymbol { get; set; }
		/// <summary>
		/// Marker used for the arrowhead.
		/// </summary>
		IMarkerSymbol ArrowSymbol { get; set; }

		/// <summary>
		/// Size of the arrow
		/// </summary>
		double ArrowSize { get; set; }
	}
}
