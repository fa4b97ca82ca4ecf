/*
 * Registers the shared arbitrary info item tool as a COM class for this extension under its own
 * GUID and ProgId, changing nothing but the command name.
 */
namespace Fog.HystemExtran.Extension.Network
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("868e82cd-1814-4515-9758-3849c41ad260")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Network.ArbitraryInfoItemTool")]
	public sealed class ArbitraryInfoItemTool : Fog.Extension.Network.ArbitraryInfoItemTool
	{
		#region Constructor
		public ArbitraryInfoItemTool()
		{
            // The command name is the ProgId with its dots replaced by underscores.
            CommandName = "Fog_HystemExtran_Extension_Network_ArbitraryInfoItemTool";
		}

		#endregion
	}	
}
