/*
 * Reuses the shared delete-selected-connection-points command unchanged and gives it only its own
 * COM identity and command name, so it can be registered separately for this extension.
 */
using System;
using Fog.Extension.Catchment;

namespace Fog.HystemExtran.Extension.Catchment
{
	[global::System.Runtime.InteropServices.Guid("fdb05158-e6e1-4e2c-a9d1-acb83065886f")]
	[global::System.Runtime.InteropServices.ComVisible(true)]
	[global::System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Catchment.DeleteSelectedConnectionPointsCommand")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class DeleteSelectedConnectionPointsCommand : Fog.Extension.Catchment.DeleteSelectedConnectionPointsCommand
	{
		public DeleteSelectedConnectionPointsCommand()
		{
			// Set after the base constructor has run, so it replaces any name the base assigned.
			CommandName =
			    "Fog_HystemExtran_Extension_Catchment_DeleteSelectedConnectionPointsCommand";
		}
	}
}
