/*
 * A COM-visible ArcMap command that opens the HE7 simulation parameter set manager, owned by the
 * application window. It is enabled for any HystemExtran7 project with no edit state required. Any
 * exception raised while opening is shown to the user as an error message instead of propagating.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Commands
{
    [Guid("5B38A755-7A66-4ab1-980A-EC04348C496C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Project.HystemExtran7.Commands.SimulationParametersCommand")]
    [ComVisible(true)]
    public class SimulationParametersCommand : FOGMxCommand
    {
        public SimulationParametersCommand()
        {
            BitmapName = "FOG.Project.HystemExtran7.Commands.res.SimulationParametersCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOG_HystemExtran7_SimulationParametersCommand";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,Properties.Resources.SIMULATION_PARAMETERS_COMMAND_CAPTION);
        }

        protected override void OnClicked()
        {
            try
            {
                if(CurrentProject == null)
                    return;
                ((IHe7Structure) CurrentProject.Structure).ParameterSetManager.Show(Context.ApplicationWnd);
            }
            catch (Exception ex)
            {
                Context.ShowErrorMessage(ex.ToString());
            }
        }

        protected override bool IsEnabled()
        {
            if (!base.IsEnabled() || CurrentProjectType != ProjectTypes.HystemExtran7)
                return false;
            return true;
        }
    }
}
