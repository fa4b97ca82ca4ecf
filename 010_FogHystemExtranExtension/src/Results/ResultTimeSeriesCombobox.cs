/*
 * Exposes the base results time-series combobox to COM under its own GUID and ProgId, changing
 * only the command name it carries.
 */
using System;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Results
{
	/// <summary>
	/// ClassInterfaceType.None means COM clients get no generated class interface, only the
	/// interfaces the class implements.
	/// </summary>
	[ComVisible(true)]
	[Guid("4e27e9ff-30e9-4c3c-862c-64224aa0308a")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("Fog.HystemExtran.Extension.Results.ResultTimeSeriesCombobox")]
	public class ResultTimeSeriesCombobox:Fog.Extension.Results.ResultTimeSeriesCombobox
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ResultTimeSeriesCombobox()
		{
			base.CommandName = "Fog_HystemExtran_Extension_Results_ResultTimeSeriesCombobox";
		}
	}
}
