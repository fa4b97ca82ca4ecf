/*
 * Registers a COM-visible radio-style command in the base toolbar command group. For the Unknown
 * project type it pairs with the computation and time-management toolbars. Its caption comes from
 * the COMPUTATION_COMMAND resource.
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
    ComVisible(true), Guid("97cc9393-266b-400f-9f94-f5ba0c28894f"),
    ProgId("FOG.Extension.Base.ComputationCommand")]
    public sealed class ComputationCommand : FogMxCommand
    {
        public ComputationCommand()
        {
            ButtonType = FogButtonTypes.Radio;
            GroupName = Resources.BASE_TOOLBAR_COMMANDS_GROUP;
            SetDockedToolBarProgIDs(ProjectTypes.Unknown,
                "FOG.Extension.Simulation.ComputationToolbar",
                "FOG.Extension.TimeManagement.TimeManagementToolbar");
            // This separate registration lists only the computation toolbar, without the
            // time-management toolbar that the Unknown entry above includes.
            SetHystemExtranDockedToolBarProgIDs("FOG.Extension.Simulation.ComputationToolbar");
            BitmapName = "FOG.Extension.Base.res.ComputationCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Base_ComputationCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.COMPUTATION_COMMAND);
        }
    }
}
