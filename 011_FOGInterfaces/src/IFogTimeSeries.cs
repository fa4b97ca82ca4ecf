/*
 * Describes a time series whose rows are addressed by index, each with a time in seconds and a
 * data value, alongside identity fields, a table, a time converter and row-state flags. Rows are
 * also grouped by day index, with calls to add, copy, fill and delete whole days. Most mutating
 * calls return bool. Content moves through files with LoadFrom and SaveTo, or as strings with
 * Copy, PasteTo and ReplaceTo.
 */
using System;
using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
	/// <summary>
	/// Summary description for IFogTimeSeries.
	/// </summary>
	public interface IFogTimeSeries
	{
		int OID { get; set; }

		string ID { get; set; }

        string GUID { get; set; }

		short Type { get; set; }

        IFOGSpecificObjectType TypeObject { get; }

		string Description { get; set; }

		IFOGTable4TimeSeries Table { get; set; }

		IFOGSetOfTabData2D SetOfTabData2D { get; }

		IFOGSetOfTabData2D GetEmptySetOfTabData2D();

		IFogTimeInfoConverter Converter { get; }

		double TimeStep { get; set; }

		double TimeDuration { get; set; }

		IFOGLineSetting LineSetting { get; set; }

        bool IsRowAdded { get; set; }

        bool IsUpdated { get; set; }

        bool IsDeleted { get; set; }

        bool IsEmpty { get; }

        int Count { get; }

        bool IsTimeLineOrdered();

		int GetDay(int rowIndex);

        int GetFirstIndexOfDay(int dayIndex);

		double GetTimeInSeconds(int rowIndex);

		double GetDataValue(int rowIndex);

		bool SetTimeAsString(int rowIndex, string timeAsString);

		bool SetTime(int rowIndex, double timeInSeconds);

        bool SetDataValue(int rowIndex, double dataValue);

		bool Add();

        /// <summary>
        /// The Add overloads take both time and value, only the value, or nothing.
        /// </summary>
        bool Add(double timeInSeconds, double dataValue);

        bool Add(double dataValue);

		bool AddDay();

		bool CopyDay(int dayIndex);

		/// <summary>
		/// Unlike CopyDay, this takes an explicit start time and time step besides the day index.
		/// </summary>
		bool CopyDayFrom(int dayIndex, double startTime, double timeStep);

        bool AssignValueToDay(int dayIndex, double dataValue);

		bool DeleteRow(int number);

		bool DeleteDay(int dayIndex);

		bool Clear();

		bool LoadFrom(string nameFile);

		bool SaveTo(string nameFile);

		/// <summary>
		/// Returns a string for the index range from..to; PasteTo and ReplaceTo each take a start
		/// index and string content.
		/// </summary>
		string Copy(int from, int to);

		bool PasteTo(int from, string content);

		bool ReplaceTo(int from, string content);
	}
}
