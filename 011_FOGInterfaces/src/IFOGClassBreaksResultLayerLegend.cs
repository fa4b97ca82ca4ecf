namespace FOG.Interfaces
{
using ESRI.ArcGIS.Carto;

/// <summary>
/// Summary description for IFOGClassBreaksResultLayerLegend.
/// </summary>
public interface IFOGClassBreaksResultLayerLegend
{
	/// <summary>
	/// Number of class breaks in the legend.
	/// </summary>
	int ClassBreaksAmount
	{
		get;
		set;
	}

	/// <summary>
	/// Write-only input from which the breaks are computed.
	/// </summary>
	ITableHistogram Hystogram
	{
		set;
	}
}
}
