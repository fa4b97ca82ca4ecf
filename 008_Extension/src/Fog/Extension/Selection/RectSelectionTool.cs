/*
 * Selection tool that selects by dragging a rectangle. It sets the cross cursor, bitmap, caption
 * and command name, and builds its selection object when the tool is created.
 */
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;

namespace Fog.Extension.Selection
{
    public abstract class RectSelectionTool : BaseSelectionTool
    {
        #region Ctor

        public RectSelectionTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "Fog.Extension.Selection.res.RectSelectionTool.bmp";

            ResetCaptionMessageTooltip();
            CommandName = "FOGDesign_RectSelectionTool";
        }
        #endregion

        #region FogMxCommand members

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                     FOG.Extension.Properties.Resources.RECT_SELECTION_TOOL);            
        }

        #endregion

        #region FogMxTool members

        protected override void OnCreated()
        {
            base.OnCreated();

            // Assigned after base.OnCreated, so this rectangle selection, created with this tool
            // passed in, is the one left in m_mapSelection.
            m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
        }
        #endregion
    }
}
