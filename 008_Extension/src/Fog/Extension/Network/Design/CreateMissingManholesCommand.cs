using ESRI.ArcGIS.ADF.BaseClasses;
using FO = FOG.Common.Controls;
using FOG.Common.Controls;
using FOG.Common;
using FOG.Interfaces;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using System;
using FOG.Project;

namespace Fog.Extension.Network.Design
{
    /// <summary>
    /// Создает недостающие колодцы сети.
    /// </summary>
    public abstract class CreateMissingManholesCommand : FogMxCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateMissingManholesCommand"/> class.
        /// </summary>
        protected CreateMissingManholesCommand()
        {
            BitmapName = "Fog.Extension.Network.Design.res.CreateMissingManholesCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "FOG_Extension_Network_CreateMissingManholesCommand";
        }

        /// <summary>
        /// Заполняет текста заголовка, текст сообщения и текст всплывающей подсказки.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                     Resources.CREATE_MISSING_MANHOLES_COMMAND);
        }

        /// <summary>
        /// Alters behaviour of command.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                // All creation happens in the network call; this command only turns its exceptions
                // into messages.
                CurrentProject.Structure.Network.CreateMissingManholes();
            }
            catch (OperationAbortedException)
            {
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (NotApplicableDataException exp)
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
            // New manholes are written to the data, so an edit session on the current project is
            // required.
            return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
