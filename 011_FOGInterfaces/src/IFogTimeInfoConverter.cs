/*
 * Converts a time held as seconds in a double to and from a string. Separate calls return the full
 * string, only the date part or only the time part.
 */
namespace FOG.Interfaces
{
	/// <summary>
	/// Summary description for IFogTimeInfoConverter.
	/// </summary>
	public interface IFogTimeInfoConverter
	{
		double GetTimeInSecodsFromString(string timeAsString);

		string GetTimeAsStringFromSeconds(double timeInSeconds);

		string GetDatePartAsStringFromSeconds(double timeInSeconds);

		string GetTimePartAsStringFromSeconds(double timeInSeconds);
	}
}
