/*
 * Defines the network toolbar. Its constructor registers command items by ProgID string in display
 * order, calling BeginGroup between sets, and its Caption and Name properties supply the toolbar's
 * display text and fixed name.
 */
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Common;
using FOG.Extension.Base;

namespace FOG.Extension.Network
{
	/// <summary>
	/// The network toolbar
	/// </summary>
    [Guid("33339D34-90B2-405e-8B57-D01D995E2640")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("FOG.Extension.Network.NetworkToolbar")]
    public sealed class NetworkToolbar : FogApplicationToolbar
	{
		#region Constants (2) 

		/// <summary>
        /// Needed for ProgIDs
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Network.NetworkToolbar";

		/// <summary>
        /// Needed for GUIDs
        /// </summary>
        public const string GUID = "33339D34-90B2-405e-8B57-D01D995E2640";

		#endregion Constants 

		/// <summary>
		///  Designated constructor
		/// </summary>
		public NetworkToolbar()
		{
			// The first four ProgIDs equal the ProgId attributes of InterpolateCommand,
			// AssignValuesCommand, DesignCommand and CrossingSectionEditorCommand, so renaming one
			// of those attributes means changing the matching string here.
			AddItem( "FOG.Extension.Network.InterpolateCommand" );
            AddItem( "FOG.Extension.Network.AssignValuesCommand" );
			AddItem( "FOG.Extension.Network.DesignCommand" );
			BeginGroup();
            AddItem("FOG.Extension.Network.CrossingSectionEditorCommand");
			BeginGroup();
			AddItem( "FOG.Extension.Network.NetworkStatisticsCommand" );
			BeginGroup();
			AddItem( "FOG.Extension.Network.ArbitraryInfoItemTool" );
			BeginGroup();
			AddItem( "FOG.Extension.Help.NetworkHelpCommand" );
		}
        public override string Caption
        {
            // The caption is built on every read from the NETWORK_TOOLBAR resource, passed through
            // MakeFullToolbarCaption.
            get { return MakeFullToolbarCaption(Properties.Resources.NETWORK_TOOLBAR); }
        }

        public override string Name
        {
            get { return "NetworkToolbar"; }
        }
    }
}
