/*
 * Registers a COM-visible radio-style command in the base toolbar command group whose docked
 * toolbars and caption vary by project type. EpanetDemand projects get the FOGEpanetDemandToolbar
 * and the demand caption, while the Unknown entry uses the catchment toolbar and caption. The
 * constructor sets the button type, group, toolbars and bitmap before the category, caption and
 * command name.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
    [ClassInterface(ClassInterfaceType.None),
    Guid("a511085b-7789-49ca-ba8b-0ece59c2fede"),
    ProgId("FOG.Extension.Base.CatchmentCommand"), 
    ComVisible(true)]
    public sealed class CatchmentCommand : FogMxCommand
    {
        public CatchmentCommand()
        {
            ButtonType = FogButtonTypes.Radio;
            GroupName = Resources.BASE_TOOLBAR_COMMANDS_GROUP;
            SetDockedToolBarProgIDs(ProjectTypes.Unknown, "FOG.Extension.Catchment.CatchmentToolbar");
            SetDockedToolBarProgIDs(ProjectTypes.EpanetDemand, "FOG.Extension.Catchment.FOGEpanetDemandToolbar");
            BitmapName = "FOG.Extension.Base.res.CatchmentCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Base_CatchmentCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            // Both project-type entries are reapplied on each call, so an override must set every
            // type it needs.
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CATCHMENT_MODE_CAPTION);
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand, Resources.DEMAND_MODE_CAPTION);
        }
    }
}
