/*
 * Toolbar command that undoes interpolated manhole levels through the network's level interpolator
 * GUI, enabled only while the current project is being edited. Data and validation exceptions
 * appear as information messages, while any other exception is shown in full as an error.
 */
using FOG.Common.Controls;
using FOG.Project;

using FOG.Extension.Properties;

namespace Fog.Extension.Network.Interpolate
{
    public abstract class UndoManholeLevelsCommand : Impl.FogMxCommand
    {
        protected UndoManholeLevelsCommand()
        {
            BitmapName = "Fog.Extension.Network.Interpolate.res.UndoManholeLevelsCommand.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "Network_UndoManholeLevelsCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                        Resources.UNDO_MANHOLE_LEVELS_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                // The command's own caption is passed along to the interpolator.
                CurrentProject.Structure.Network.LevelInterpolatorGui.UndoManholeLevelStatus(((ESRI.ArcGIS.SystemUI.ICommand)this).Caption);
            }
            catch (NotApplicableDataException exc)
            {
                // Data that does not apply is reported as information, not as an error.
                Context.ShowInfoMessage(exc.Message);
            }
            catch (FogValidationException exc)
            {
                Context.ShowInfoMessage(exc.Message);
            }
            catch (System.Exception exc)
            {
                // Unexpected errors show ToString, which includes the exception type and stack
                // trace.
                Context.ShowErrorMessage(exc.ToString());
            }
        }

        protected override bool IsEnabled()
        {
            // Undoing levels changes data, so the command requires an active edit session on the
            // current project.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
