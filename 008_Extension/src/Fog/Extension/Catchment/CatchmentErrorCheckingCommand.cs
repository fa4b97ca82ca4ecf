/*
 * Runs the current project's catchment error check when the command is clicked. The command is
 * enabled only when the base conditions hold and a checker exists. On top of that, the project
 * must be Swmm or the checker must hold at least one item. Any exception thrown by the check is
 * reported through the context's unknown-error message instead of escaping the click handler.
 */
using FOG.Interfaces;
using System;
using System.Linq;

namespace Fog.Extension.Catchment
{
    public abstract class CatchmentErrorCheckingCommand : Fog.Extension.Impl.FogMxCommand
    {
        protected CatchmentErrorCheckingCommand()
        {
            BitmapName = "Fog.Extension.Catchment.res.CatchmentErrorCheckingCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Catchment_CatchmentErrorCheckingCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.CATCHMENT_ERROR_CHECKING_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                // The checker may be null for a project; in that case a click does nothing.
                var checker = CurrentProject.Structure.Catchment.ErrorChecking;
                if (checker != null)
                    checker.Check();
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        protected override bool IsEnabled()
        {
            var currentProject = CurrentProject;
            if (base.IsEnabled())
            {
                var checker = currentProject.Structure.Catchment.ErrorChecking;
                if (checker != null)
                {
                    // Swmm projects enable the command even when Items is null or empty; every
                    // other project type needs at least one check item.
                    if (currentProject.ProjectType == ProjectTypes.Swmm) return true;
                    var checks = checker.Items;
                    if (checks != null && checks.Any())
                        return true;
                }
            }
            return false;
        }
    }
}
