/*
 * Provides the level interpolation commands. Four of them are subclasses of the base extension's
 * interpolation commands that only set their CommandName. SetSlopeCommand derives from
 * FogMxCommand and carries its own behaviour: it hands the work to the current project's network
 * level interpolator and turns the known data and validation exceptions into info messages. It is
 * enabled only while the current project is being edited.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Fog.Extension.Base;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using FOG.Common;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension.Network.Interpolate
{
  
    // ###### TopLevelOfManholesCommand #######
    // ->FogNETWork

    [ComVisible(true)]
    [Guid("4e2afbee-0ad3-4358-bf4a-3608930455d4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Interpolate.TopLevelOfManholesCommand")]
    public sealed class TopLevelOfManholesCommand : Fog.Extension.Network.Interpolate.TopLevelOfManholesCommand
    {
        public TopLevelOfManholesCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Interpolate_TopLevelOfManholesCommand";
        }
    }

    // ###### PipeTopLevelCommand #######
    // ->FogNETWork

    [ComVisible(true)]
    [Guid("7e2b9636-78ec-4d04-a49d-b3e98fa9b4c1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Interpolate.PipeTopLevelCommand")]
    public sealed class PipeTopLevelCommand : Fog.Extension.Network.Interpolate.PipeTopLevelCommand
    {

        public PipeTopLevelCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Interpolate_PipeTopLevelCommand";
        }
    }
    // ###### SetSlopeCommand #######

    [ComVisible(true)]
    [Guid("27D2B05E-E790-41FE-A5A9-4885949D8A9C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Interpolate.SetSlopeCommand")]
    public sealed class SetSlopeCommand : FogMxCommand
    {
        public SetSlopeCommand()
        {
            // Caption text is set before CommandName; OnClicked later reads the Caption that this
            // sets.
            this.ResetCaptionMessageTooltip();
            // Unlike the other classes here, this name is not built from the full namespace.
            CommandName = "Network_SetSlopeCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.SET_SLOPE_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                // The project's LevelInterpolatorGui derives the bottom levels from slope; this
                // command passes only its Caption and leaves all input and checking to that call.
                CurrentProject.Structure.Network.LevelInterpolatorGui.CalculateBottomLevelsFromSlope(Caption);
            }
            catch (FOG.Project.NotApplicableDataException e)
            {
                // A NotApplicableDataException is shown by its message alone, as information
                // rather than as an error.
                Context.ShowInfoMessage(e.Message);
            }
            catch (FOG.Common.Controls.FogValidationException e)
            {
                Context.ShowInfoMessage(e.Message);
            }
            catch (Exception e)
            {
                // Any other exception goes to ShowUnknownErrorMessage. This catch must stay last,
                // since C# rejects a general catch placed before the specific ones.
                Context.ShowUnknownErrorMessage(e);
            }
        }

        protected override bool IsEnabled()
        {
            // The && short-circuits, so Extension.Editor is not consulted when the base check
            // already disables the command.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
    }

    // ###### LowestLevelOfManholesCommand #######
    // ->FogNETWork
    [ComVisible(true)]
    [Guid("bbc53728-84a0-4c19-a462-0e77866a9328")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Interpolate.LowestLevelOfManholesCommand")]
    public sealed class LowestLevelOfManholesCommand : Fog.Extension.Network.Interpolate.LowestLevelOfManholesCommand
    {
        public LowestLevelOfManholesCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Interpolate_LowestLevelOfManholesCommand";
        }
    }


    // ###### PipeInvertLevelCommand #######
    // ->FogNETWork

    [ComVisible(true)]
    [Guid("2faee483-8ad5-4bc0-8ee8-1615c844fa0a")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Interpolate.PipeInvertLevelCommand")]
    public sealed class PipeInvertLevelCommand : Fog.Extension.Network.Interpolate.PipeInvertLevelCommand
    {

        public PipeInvertLevelCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Interpolate_PipeInvertLevelCommand";
        }
    }
}
