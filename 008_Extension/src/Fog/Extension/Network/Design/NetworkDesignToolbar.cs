/*
 * Defines a COM-visible toolbar that gathers the network design tools and commands. The
 * constructor adds the items in display order, and BeginGroup calls split them into groups.
 * Caption wraps a resource string with MakeFullToolbarCaption, and Name returns a fixed internal
 * name.
 */
using FOG.Extension.Base;
using FOG.Extension.Properties;

namespace FOG.Extension.Network.Design
{
    /// <summary>
    /// Toolbar menu "Network design toolbar".
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid(NetworkDesignToolbar.GUID)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId(NetworkDesignToolbar.PROG_ID)]
    public sealed class NetworkDesignToolbar : FogApplicationToolbar
    {
        /// <summary>
        /// NetworkDesignToolbar ProgID.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Network.NetworkDesignToolbar";
        /// <summary>
        /// NetworkDesignToolbar GUID.
        /// </summary>
        public const string GUID = "59DE6299-8CAB-4315-9065-AB5016B67866";

        /// <summary>
        /// Default parameterless constructor.
        /// </summary>
        public NetworkDesignToolbar()
        {
            // Most items are added by ProgID string, which must match the ProgId attribute of the
            // command class. For example, "FOG.Extension.Network.CopyManholesCommand" below
            // matches CopyManholesCommand's ProgId.
            AddItem("FOG.Extension.Network.NewManholesTool");
            AddItem("FOG.Extension.Network.NewManholesAtDistanceTool");
            // This tool is added by its type rather than by a ProgID string.
            AddItem(typeof(SplitPipeByNewManholeTool));
            AddItem("FOG.Extension.Network.NewPipeNetworkTool");
            // Each BeginGroup call starts a new group with the item added next.
            BeginGroup();
            AddItem("FOG.Extension.Network.DeletePipeNetworkTool");
            BeginGroup();
            AddItem("FOG.Extension.Network.SplitAndPasteTool");
            AddItem("FOG.Extension.Network.MoveFeaturesTool");
            AddItem("FOG.Extension.Network.ToolBarDesign.SnappingPipeToManholeCommand");
            AddItem("FOG.Extension.Network.ToolBarDesign.RecalculateSlopeCommand");
            AddItem("FOG.Extension.Network.CopyManholesCommand");
            AddItem("FOG.Extension.Network.CreateMissingManholesCommand");
            BeginGroup();
            AddItem("FOG.Extension.Network.NetworkErrorCheckingCommand");
            BeginGroup();
            AddItem("FOG.Extension.Help.DesignNetworkHelpCommand");
        }
        /// <summary>
        /// Gets the caption of toolbar.
        /// </summary>
        public override string Caption
        {
            // The localized caption from resources is passed through MakeFullToolbarCaption.
            get { return MakeFullToolbarCaption(Resources.NETWORK_DESIGN_TOOLBAR_CAPTION); }
        }
        /// <summary>
        /// Gets the toolbar internal name.
        /// </summary>
        public override string Name
        {
            // This internal name is a fixed string that differs from PROG_ID.
            get { return "FOGNetworkDesignToolbar"; }
        }
    }
}
