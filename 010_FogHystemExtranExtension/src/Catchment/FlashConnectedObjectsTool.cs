/*
 * Reuses the shared flash-connected-objects tool unchanged, giving it only this extension's COM
 * identity and command name.
 */
using System;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Catchment
{
	[ComVisible(true)]
	[Guid("5b3f3827-e3ae-462f-9c28-1a8bbd97ed53")]
	[ProgId("Fog.HystemExtran.Extension.Catchment.FlashConnectedObjectsTool")]
	[ClassInterface(ClassInterfaceType.None)]
    public sealed class FlashConnectedObjectsTool: Fog.Extension.Catchment.FlashConnectedObjectsTool
    {
		public FlashConnectedObjectsTool()
		{
			CommandName = "Fog_HystemExtran_Extension_Catchment_FlashConnectedObjectsTool";
		}
	}
}
