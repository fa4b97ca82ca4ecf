using ESRI.ArcGIS.SystemUI;
using FOG.Project;
using FO = FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Common.Controls;
using Fog.Extension.Impl;
using FOG.Extension.Properties;

namespace Fog.Extension.Network.Interpolate
{
    /// <summary>
    /// Выполняет интерполяцию нижнего уровня труб.
    /// </summary>
    public abstract class PipeInvertLevelCommand : FogMxCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PipeInvertLevelCommand"/> class.
        /// </summary>
        protected PipeInvertLevelCommand()
        {
            // The caption, message and tooltip are set before CommandName, so the resource lookup
            // never depends on the command name.
            BitmapName = "Fog.Extension.Network.Interpolate.res.PipeInvertLevelCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Network_PipeInvertLevelCommand";
        }

        /// <summary>
        /// Заполняет текста заголовка, текст сообщения и текст всплывающей подсказки.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.PIPE_INVERT_LEVEL_COMMAND);
        }

        /// <summary>
        /// Alters behaviour of command.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                // The command's own caption is passed on as the title of the interpolation dialogs
                // and messages.
                CurrentProject.Structure.Network.LevelInterpolatorGui.InterpolatePipeBottomLevels(((ICommand)this).Caption);
            }
            catch (NotApplicableDataException exp)
            {
                Context.ShowInfoMessage(exp.Message);
            }
            catch (FogValidationException exp)
            {
                Context.ShowInfoMessage(exp.Message);
            }
            catch (System.Exception exp)
            {
                Context.ShowUnknownErrorMessage(exp);
            }
        }

        /// <summary>
        /// Gets value which indicates if command is enabled.
        /// </summary>
        /// <returns></returns>
        protected override bool IsEnabled()
        {
            // Interpolation writes levels, so the command is enabled only while the current
            // project is being edited.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
