/*
 * Builds the Network menu from command types added in sequence, with BeginGroup calls placed
 * before the first item of each new group.
 */
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Catchment;
using Fog.HystemExtran.Extension.Network.Design;
using Fog.HystemExtran.Extension.Network.CrossSection;
using Fog.HystemExtran.Extension.ProjectManagement;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension.Network
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("f767339d-df19-4f8f-8e25-8c6e461632b1")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Network.NetworkMenue")]
	public class NetworkMenue : FogMenu
	{
		#region Constructor
		public NetworkMenue()
		{
			// Items are registered by type, 12 in all, and the four BeginGroup calls split them
			// into five groups.
			AddItem(typeof (CreateConnectionPointsCommand));
			AddItem(typeof (DeleteSelectedConnectionPointsCommand));

			BeginGroup();
			AddItem(typeof (SnappingPipeToManholeCommand));
			AddItem(typeof (CreateMissingManholesCommand));
            AddItem(typeof(RecalculateSlopeCommand));

			BeginGroup();
			AddItem(typeof (CrossingSectionEditorCommand));
            AddItem(typeof(OpenChannelEditorCommand));
            AddItem(typeof(NetworkStatisticsCommand));
		    AddItem(typeof(BatchRenamingCommand));
		    AddItem(typeof(BatchRenamePipesAccordingToUpperManholeCommand));

			BeginGroup();
			AddItem(typeof(PipeDimensionsUpdaterCommand));

			BeginGroup();
			AddItem(typeof(DeleteSelectedInfoPointsCommand));
		}

		#endregion

		#region Base overrides

		/// <summary>
		/// The caption reuses the NETWORK_TOOLBAR resource text, which NetworkToolbar wraps with
		/// MakeFullToolbarCaption.
		/// </summary>
		public override string Caption
		{
            get { return Resources.NETWORK_TOOLBAR; }
		}

		/// <summary>
		/// Name is a fixed literal, so it does not change with the localized caption.
		/// </summary>
		public override string Name
		{
			get { return "NetworkMenue"; }
		}

		#endregion
	}
}
