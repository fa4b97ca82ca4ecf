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
    /// Выполняет интерполяцию верхнего уровня колодцев.
    /// </summary>
    public abstract class TopLevelOfManholesCommand: FogMxCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TopLevelOfManholesCommand"/> class.
        /// </summary>
        protected TopLevelOfManholesCommand()
        {
            // The bitmap resource path must match the embedded resource name exactly, or the
            // button shows no image.
            BitmapName = "Fog.Extension.Network.Interpolate.res.TopLevelOfManholesCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Network_TopLevelOfManholesCommand";
        }

        /// <summary>
        /// Заполняет текста заголовка, текст сообщения и текст всплывающей подсказки.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.TOP_LEVEL_OF_MANHOLES_COMMAND);
        }

        /// <summary>
        /// Alters behaviour of command.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                // The caption is passed along so the manhole interpolation shows the command's own
                // title.
                CurrentProject.Structure.Network.LevelInterpolatorGui.InterpolateManholeTopLevels(((ICommand)this).Caption);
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
            // Manhole top levels are edited in place, so the command stays disabled outside an
            // edit session on this project.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
