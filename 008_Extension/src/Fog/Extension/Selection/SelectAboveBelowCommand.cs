/*
 * Implements a pipe-based tool that selects the network objects above and below a pipe. The base
 * class resolves one pipe from the user's map action and passes its object ID to DoActionWithPipe.
 * That method hands the ID to the network selection, which does the actual selecting.
 */
using System.Windows.Forms;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;
using Fog.Extension.Network;

namespace Fog.Extension.Selection
{
    /// <summary>
    /// Represents the tool to select all network objects above/below the selected pipe.
    /// </summary>
    public abstract class SelectAboveBelowCommand : BaseSinglePipeBasedTool
    {
        public SelectAboveBelowCommand()
        {
            // The cross cursor shows that a pipe must be picked on the map.
            CurrentCursor = Cursors.Cross;
            BitmapName = "Fog.Extension.Selection.res.SelectAboveBelowTool.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "FOGDesign_SelectAboveBelowTool";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(
                (ProjectTypes)(-1),
                FOG.Extension.Properties.Resources.SELECT_ABOVE_BELOW_COMMAND
            );
        }

        protected override void DoActionWithPipe(int pipeOid)
        {
            // pipeOid is the object ID the base class resolved. The selection logic lives entirely
            // in the network selection.
            this.CurrentProject.Structure.Network.Selection.SelectAboveBelow(pipeOid);
        }
    }
}
