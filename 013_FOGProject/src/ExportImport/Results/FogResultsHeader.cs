using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FOG.Project.ExportImport.Results
{
	/// <summary>
	/// Serializable Type which holds a header for result data
	/// </summary>
	[XmlRoot("RESULT_HEADER", IsNullable = false)]
	[Serializable]
	public abstract class FogResultsHeader
	{
		/// <summary>
		/// Labels looked up in AdditionalTimes to find the extra statistic records.
		/// </summary>
		public const string MAX_ADDITIONAL_TIME_COLUMN = "Max";
		public const string MIN_ADDITIONAL_TIME_COLUMN = "Min";

		public FogResultsHeader()
		{
			TimesAsSeconds = new List<long>();
			AdditionalTimes = new List<string>();
		}

		/// <summary>
		/// Gets or sets the additional times
		/// </summary>
		[XmlElement("ADDITIONAL_TIMES", typeof(string))]
		public List<string> AdditionalTimes { get; set; }

		/// <summary>
		/// Gets or sets the times as seconds
		/// </summary>
		[XmlElement("TIMES_SECONDS", typeof(long))]
		public List<long> TimesAsSeconds { get; set; }
	}
}
