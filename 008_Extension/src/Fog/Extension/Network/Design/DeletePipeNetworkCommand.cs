using FOG.Interfaces;
using Fog.Extension.Impl;
using FOG.Extension.Properties;

namespace Fog.Extension.Network.Design
{
    /// <summary>
    /// Удаляет выбранные трубы, колодцы и информационные объекты сети.
    /// </summary>
    public abstract class DeletePipeNetworkCommand : BaseDeletionCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeletePipeNetworkCommand"/> class.
        /// </summary>
        public DeletePipeNetworkCommand()
        {
            BitmapName = "Fog.Extension.Network.Design.res.DeletePipeNetworkCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "FOGDesign_DeletePipeNetworkCommand";
        }

        /// <summary>
        /// Заполняет текста заголовка, текст сообщения и текст всплывающей подсказки.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.DELETE_PIPE_NETWORK_COMMAND, 
                Resources.DELETE_PIPE_NETWORK_COMMAND_TOOLTIP, 
                Resources.DELETE_PIPE_NETWORK_COMMAND);
        }

        /// <summary>
        /// Determines whether the specified element can delete element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>
        ///   <c>true</c> if this instance can delete element; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanDeleteElement(IFogElement element)
        {
            // Element names are compared exactly and case-sensitively; any other element in the
            // selection is left in place.
            return element.InternalName == "Pipe" ||
                   element.InternalName == "Manhole" ||
                   element.InternalName == "Info";
        }
    }
}
