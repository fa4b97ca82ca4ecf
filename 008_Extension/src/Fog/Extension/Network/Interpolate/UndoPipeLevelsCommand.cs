/*
 * Toolbar command that undoes interpolated pipe levels through the network's level interpolator
 * GUI. It is enabled only while the current project is being edited and is not of type Gvf. Data
 * and validation exceptions appear as information messages, and any other exception is shown in
 * full as an error.
 */
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project;

using FOG.Extension.Properties;

namespace Fog.Extension.Network.Interpolate
{
    public abstract class UndoPipeLevelsCommand : Impl.FogMxCommand
    {
        protected UndoPipeLevelsCommand()
        {
            BitmapName = "Fog.Extension.Network.Interpolate.res.UndoPipeLevelsCommand.bmp";

            ResetCaptionMessageTooltip();

            CommandName = "Network_UndoPipeLevelsCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,
                                        Resources.UNDO_PIPE_LEVELS_COMMAND);
        }

        protected override void OnClicked()
        {
            try
            {
                // The command's own caption is passed along to the interpolator.
                CurrentProject.Structure.Network.LevelInterpolatorGui.UndoPipeLevelStatus(((ESRI.ArcGIS.SystemUI.ICommand)this).Caption);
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
                // Unexpected errors show ToString, with exception type and stack trace.
                Context.ShowErrorMessage(exc.ToString());
            }
        }

        protected override bool IsEnabled()
        {
            // Unlike the manhole command, Gvf projects are excluded as well.
            return base.IsEnabled() &&
                        CurrentProject.ProjectType != ProjectTypes.Gvf &&
                        Extension.Editor.IsEditingCurrentProject;
        }
    }
}
