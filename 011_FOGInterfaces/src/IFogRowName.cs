using System;

namespace FOG.Interfaces
{
	/// <summary>
	/// IFogRowName  interface
	/// </summary>
	public interface IFogRowName
	{
		/// <summary>
		/// Gets or Sets the name of the IFog row.
		/// </summary>
		string ID { get; set; }

		/// <summary>
		/// Gets or Sets the Object ID of the IFog row.
		/// </summary>
		int OID { get; set; }

		/// <summary>
		/// Gets  IFog Element.
		/// </summary>
		IFogElement Element { get; }
	}
}
