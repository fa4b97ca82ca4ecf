using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Interfaces;

namespace Fog.Extension.Results
{
    public abstract class ResultsManagerCommand : FogMxCommand
    {
        public ResultsManagerCommand()
        {
            BitmapName = "Fog.Extension.Results.res.ResultsManagerCommand.bmp";
            ResetCaptionMessageTooltip();

            CommandName = "FOGSimulation_ResultsManagerCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(
                (ProjectTypes)(-1),
                FOG.Extension.Properties.Resources.RESULTS_MANAGER_COMMAND
            );
        }

        protected override void OnClicked()
        {
            // Here we do not use the isEnabled bool result of the given simulation as the manage dialog
            // is also able to manage result data of simulations that are not available in the current project.
            if (CurrentProject.Structure.Simulation != null &&
                CurrentProject.Structure.Simulation.ResultManager != null)
                CurrentProject.Structure.Simulation.ResultManager.ShowManagerDialog();
        }

        /// <summary>
        /// Depends only on a "ResultsManager" element in the project, not on results of the current
        /// simulation, matching the comment in OnClicked.
        /// </summary>
        protected override bool IsEnabled()
        {
            return base.IsEnabled()
                   && CurrentProject.Structure["ResultsManager"] != null;
        }

    }
}
