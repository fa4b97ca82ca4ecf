/*
 * Describes a kind of time series by a detailed and a general integer type, an object class name,
 * long and short alias names, and a flag for use in the time series viewer.
 */
namespace FOG.Interfaces
{
	/// <summary>
	/// Summary description for IFogTimeSeriesDescription.
	/// </summary>
	public interface IFogTimeSeriesDescription
	{
	    int DetailedType { get; set; }

        int GeneralType { get; set; }

        string LongAliasName { get; set; }

        string ObjectClassName { get; set; }

        string ShortAliasName { get; set; }

        bool UseForTimeSeriesViewer { get; set; }
	}
}
