/*
 * Assembles the network toolbar from item types: the Network menu comes first, then the map tools
 * and commands, with BeginGroup calls between the groups. Its caption is built from the same
 * resource text as the menu's.
 */
using Fog.Extension.Base;
using Fog.HystemExtran.Extension.Network.Design;
using Fog.HystemExtran.Extension.Network.AssignValues;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension.Network
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("650cce72-ad09-471d-841b-42e9e1838576")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Network.NetworkToolbar")]
	public sealed class NetworkToolbar : FogApplicationToolbar
	{
		#region Constructor
		public NetworkToolbar()			
		{
			// Because the menu is added as an item, all of its commands sit behind the toolbar's
			// first entry.
			AddItem(typeof(NetworkMenue));

			AddItem(typeof(NewManholesTool));
			AddItem(typeof(NewManholesAtDistanceTool));
            AddItem(typeof(SplitPipeByNewManholeTool));
            AddItem(typeof(NewPipeNetworkTool));
			BeginGroup();
			AddItem(typeof(DeletePipeNetworkCommand));

			BeginGroup();
			AddItem(typeof(SplitAndPasteTool));
            AddItem(typeof(MoveFeaturesTool));
            AddItem(typeof(AssignMenue));
			BeginGroup();
			AddItem(typeof(ArbitraryInfoItemTool));
			BeginGroup();
		}

		#endregion

		#region Base overrides

		public override string Caption
		{
            // MakeFullToolbarCaption wraps the NETWORK_TOOLBAR text, which NetworkMenue shows
            // unwrapped.
            get { return MakeFullToolbarCaption(Resources.NETWORK_TOOLBAR); }
		}

		public override string Name
		{
			get { return "NetworkToolbar"; }
		}

		#endregion
	}
}
