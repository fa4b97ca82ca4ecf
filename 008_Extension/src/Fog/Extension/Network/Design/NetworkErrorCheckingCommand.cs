using ESRI.ArcGIS.ADF.BaseClasses;
using FO = FOG.Common.Controls;
using FOG.Common.Controls;
using FOG.Interfaces;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Project;

namespace Fog.Extension.Network.Design
{
    /// <summary>
    /// Запускает проверку сети на ошибки.
    /// </summary>
    public abstract class NetworkErrorCheckingCommand : FogMxCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkErrorCheckingCommand"/> class.
        /// </summary>
        protected NetworkErrorCheckingCommand()
        {
            BitmapName = "Fog.Extension.Network.Design.res.NetworkErrorCheckingCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "FOGDesign_NetworkErrorCheckingCommand";
        }

        /// <summary>
        /// Заполняет текста заголовка, текст сообщения и текст всплывающей подсказки.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.NETWORK_ERROR_CHECKING_COMMAND);
        }
        
        /// <summary>
        /// Alters behaviour of command.
        /// </summary>
        protected override void OnClicked()
        {
            // No try block here, so any exception goes to the host's own handling.
            CurrentProject.Structure.Network.PerformErrorChecking();
        }
    }
}
