/*
 * Defines a COM-visible command that is associated with a docked toolbar chosen by project type.
 * CatchmentToolbar is the default, and FOGEpanetDemandToolbar is used for EpanetDemand projects.
 * Captions follow the same per-project-type scheme, with a separate HystemExtran caption.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// FOG toolbar on/off command 
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Catchment.CatchmentToolbarOnOffCommand")]
    [Guid("F125F769-048F-4550-9375-32B93155BE88")]
    public sealed class CatchmentToolbarOnOffCommand : FogMxCommand
    {  
        /// <summary>
        /// Constructor
        /// </summary>
        public CatchmentToolbarOnOffCommand()
        {
            ButtonType = FogButtonTypes.Toolbar;
            // Uses the overload that takes a single ProgID string, where the construction command
            // passes an array.
            SetDockedToolBarProgIDs(ProjectTypes.Unknown, 
                "FOG.Extension.Catchment.CatchmentToolbar");
            // Only EpanetDemand overrides the default; every other project type falls back to the
            // Unknown entry.
            SetDockedToolBarProgIDs(ProjectTypes.EpanetDemand, 
                "FOG.Extension.Catchment.FOGEpanetDemandToolbar");
            BitmapName = MethodBase.GetCurrentMethod().DeclaringType.Namespace +
                ".res." +MethodBase.GetCurrentMethod().DeclaringType.Name + ".bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            // Yields "Catchment_CatchmentToolbarOnOffCommand".
            m_commandName = "Catchment_"+MethodBase.GetCurrentMethod().DeclaringType.Name;
        }

        /// <summary>
        /// Resets command caption, message, tooltip
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CATCHMENT_TOOLBAR_COMMAND_CAPTION);
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand, Resources.DEMAND_ZONE_TOOLBAR_COMMAND_CAPTION);
            SetHystemExtranCaptionMessageTooltip(Resources.AREA_TOOLBAR_COMMAND_CAPTION);
        }
    }
}
