using FOG.Interfaces;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using System.Windows.Forms;

namespace Fog.Extension.Network.Design
{
    /// <summary>
    /// Инструмент, показывающий поперечное сечение выбранной трубы.
    /// </summary>
    public abstract class CrossingSectionViewerTool : BaseSinglePipeBasedTool
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrossingSectionViewerTool"/> class.
        /// </summary>
        public CrossingSectionViewerTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "Fog.Extension.Network.Design.res.CrossingSectionViewerTool.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "FOGDesign_CrossingSectionViewerTool";
        }

        /// <summary>
        /// Gets value which indicates if the tool is enabled.
        /// </summary>
        /// <returns></returns>
        protected override bool IsEnabled()
        {
            // Enabled only for HystemExtran projects, on top of the base checks.
            return base.IsEnabled() && IsCurrentProjectHystemExtran;
        }

        /// <summary>
        /// Заполняет текста заголовка, текст сообщения и текст всплывающей подсказки.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CROSSING_SECTION_VIEWER_TOOL);
        }

        /// <summary>
        /// Performs main user action with pipe.
        /// </summary>
        /// <param name="pipeOid">The pipe oid.</param>
        protected override void DoActionWithPipe(int pipeOid)
        {
            // The base tool resolves the picked pipe; this only opens its cross-section by object
            // id.
            CurrentProject.Structure.Editors.ShowCrossingSection(pipeOid);
        }
    }
}
