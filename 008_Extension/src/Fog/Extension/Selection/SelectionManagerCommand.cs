/*
 * Implements a plain menu button that opens the selection manager. The click is forwarded to the
 * network selection of the current project. Enabling is left to the base class.
 */
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Interfaces;

namespace Fog.Extension.Selection
{
    /// <summary>
    /// Represents a menu item that opens the selection manager
    /// </summary>
    public abstract class SelectionManagerCommand : FogMxCommand
    {
        public SelectionManagerCommand()
        {
            // Simple marks a plain push button with no map interaction.
            ButtonType = FogButtonTypes.Simple;
            BitmapName = "Fog.Extension.Selection.res.SelectionManagerCommand.bmp";
            ResetCaptionMessageTooltip();

            CommandName = "FOGDesign_SelectionManagerCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(
                (ProjectTypes)(-1),
                FOG.Extension.Properties.Resources.SELECTION_MANAGER_COMMAND
            );
        }

        protected override void OnClicked()
        {
            // The dialog is shown by the network selection; this command adds no state of its own.
            CurrentProject.Structure.Network.Selection.ShowSelectionManager();
        }
    }
}
