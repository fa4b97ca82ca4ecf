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
    /// Выполняет интерполяцию верхнего уровня труб.
    /// </summary>
    public abstract class PipeTopLevelCommand : FogMxCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PipeTopLevelCommand"/> class.
        /// </summary>
        protected PipeTopLevelCommand()
        {
            // Resources are set up before CommandName, the same order as in the other network
            // commands.
            BitmapName = "Fog.Extension.Network.Interpolate.res.PipeTopLevelCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Network_PipeTopLevelCommand";
        }

        /// <summary>
        /// Заполняет текста заголовка, текст сообщения и текст всплывающей подсказки.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.PIPE_TOP_LEVEL_COMMAND);
        }
        
        /// <summary>
        /// Alters behaviour of command.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                // The caption is passed on so the interpolation dialogs carry the name of the
                // button that started them.
                CurrentProject.Structure.Network.LevelInterpolatorGui.InterpolatePipeTopLevels(((ICommand)this).Caption);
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
            // Top levels are written to the data, so an edit session on the current project is
            // required.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
