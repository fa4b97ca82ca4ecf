/*
 * Registers a COM-visible radio-style command in the base toolbar command group, linked to the
 * network toolbar for the Unknown project type only. Its caption comes from the NETWORK_COMMAND
 * resource, which ResetCaptionMessageTooltip applies from the constructor after ResetCategory.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
    [ComVisible(true), ProgId("FOG.Extension.Base.NetworkCommand"),
    Guid("6f72d9a6-3615-48fe-980c-8f72db7528ee"), 
    ClassInterface(ClassInterfaceType.None)]
    public sealed class NetworkCommand : FogMxCommand
    {
        public NetworkCommand()
        {
            ButtonType = FogButtonTypes.Radio;
            GroupName = Resources.BASE_TOOLBAR_COMMANDS_GROUP;
            SetDockedToolBarProgIDs(ProjectTypes.Unknown, "FOG.Extension.Network.NetworkToolbar");
            BitmapName = "FOG.Extension.Base.res.NetworkCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Base_NetworkCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.NETWORK_COMMAND);
        }
    }
}
