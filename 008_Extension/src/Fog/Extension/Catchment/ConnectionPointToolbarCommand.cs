using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// Command for opens the connection point construction toolbar.
    /// </summary>
    [Guid("1A3486C4-EBDA-427d-8213-310F3D839770")]
    [ProgId("FOG.Extension.Catchment.ConnectionPointToolbarCommand")]
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), ComVisible(true)]
    public sealed class ConnectionPointToolbarCommand : FogMxCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionPointToolbarCommand"/> class.
        /// </summary>
        public ConnectionPointToolbarCommand()
        {
            // KEEP_DOWN keeps the button pressed while its docked toolbar is shown.
            this.ButtonType = FogButtonTypes.Toolbar;
            this.SetDockedToolBarProgIDs(ProjectTypes.Unknown, new string[] { ConnectionPointConstructionToolbar.PROG_ID });
            this.BitmapName = "FOG.Extension.Catchment.res.ConnectionPointToolbarCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_ConnectionPointToolbarCommand";
        }

        /// <summary>
        /// Resets the caption message tooltip.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CONNECTION_POINT_TOOLBAR_COMMAND_CAPTION);
            // Demand-node projects get their own caption; the ProjectTypes.Unknown call sets the
            // default for all others.
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand, Resources.DEMAND_NODES_TOOLBAR_COMMAND_CAPTION);
        }
    }
}
