/*
 * Implements a toolbar command that opens the layer manager of the simulation results. It is
 * enabled only when the current simulation reports existing results.
 */
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Interfaces;

namespace Fog.Extension.Results
{
    public abstract class ResultsLayersCommand : FogMxCommand
    {
        protected ResultsLayersCommand()
        {
            BitmapName = "Fog.Extension.Results.res.ResultsLayersCommand.bmp";
            // Sets up the caption before CommandName is assigned.
            ResetCaptionMessageTooltip();

            CommandName = "FOGSimulation_ResultsLayersCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(
                (ProjectTypes)(-1),
                FOG.Extension.Properties.Resources.RESULTS_LAYERS_COMMAND
            );
        }

        protected override void OnClicked()
        {
            // The null-conditional calls make a click a no-op when there is no simulation or no
            // result manager.
            CurrentProject.Structure.Simulation?.ResultManager?.ShowLayerManagerDialog();
        }

        protected override bool IsEnabled()
        {
            if (!base.IsEnabled()) return false;
            // A missing simulation or result manager counts as no results, so the command is
            // disabled.
            return CurrentProject.Structure.Simulation?.ResultManager?.SimulationResultExists ?? false;
        }
    }
}
