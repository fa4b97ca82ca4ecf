/*
 * Implements a plain button that selects every end pipe together with its manhole. The click is
 * forwarded to the network selection of the current project. Enabling is left entirely to the base
 * class.
 */
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Interfaces;

namespace Fog.Extension.Selection
{
    /// <summary>
    /// Represents a Tool to select all end pipes and their assigned manholes
    /// </summary>
    public abstract class SelectEndPipesAndManholesCommand : FogMxCommand
    {
        public SelectEndPipesAndManholesCommand()
        {
            // Simple marks a plain push button rather than a tool that waits for map input.
            ButtonType = FogButtonTypes.Simple;
            BitmapName = "Fog.Extension.Selection.res.SelectEndPipesAndManholesCommand.bmp";
            ResetCaptionMessageTooltip();

            CommandName = "FOGSelection_SelectEndPipesAndManholesCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(
                (ProjectTypes)(-1),
                FOG.Extension.Properties.Resources.SELECT_END_PIPES_AND_MANHOLES_COMMAND
            );
        }

        protected override void OnClicked()
        {
            // Assumes a current project with a network; the base class decides when a click can
            // arrive.
            CurrentProject.Structure.Network.Selection.SelectEndPipesAndManholes();
        }
    }
}
