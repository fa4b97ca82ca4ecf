using System;

namespace FOG.Interfaces
{
	/// <summary>
	/// Allows to display result layers.
	/// </summary>
	public interface IFogResultNameLight : IFogSimulationResultFileName
	{
		/// <summary>
		/// GetGuid
		/// </summary>
		string GUID { get; set; }

		/// <summary>
		/// GetimportDate
		/// </summary>
		System.DateTime ImportDate { get; set; }

		/// <summary>
		/// IsCurrent output indicator.
		/// </summary>
		bool IsCurrent { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Gets the row ID.
		/// </summary>
		int OID { get; }

		/// <summary>
		/// Gets or sets the calculation program name.
		/// </summary>
		string ProgName { get; set; }

		/// <summary>
		/// Gets or sets the remark 1.
		/// </summary>
		string Remark1 { get; set; }

		/// <summary>
		/// Gets or sets the remark 2.
		/// </summary>
		string Remark2 { get; set; }

		/// <summary>
		/// Gets or sets the system name.
		/// </summary>
		string SystemName { get; set; }

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		string Version { get; set; }
	}
}
