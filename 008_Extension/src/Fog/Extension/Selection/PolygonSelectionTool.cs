/*
 * Selection tool whose map selection is drawn as a polygon. It differs from the rectangle variant
 * only in its bitmap, caption resource, command name and the selection class it builds.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem.MapSelection;
using System.Windows.Forms;

namespace Fog.Extension.Selection
{
    public abstract class PolygonSelectionTool : BaseSelectionTool
    {
        #region Ctor

        public PolygonSelectionTool()
            : base()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "Fog.Extension.Selection.res.PolygonSelectionTool.bmp";

            ResetCaptionMessageTooltip();
            CommandName = "FOGDesign_PolygonSelectionTool";
        }

        #endregion

        #region FogMxCommand members

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.POLYGON_SELECTION_TOOL);            
        }

        #endregion
	
        #region FogMxTool members
        
        protected override void OnCreated()
        {
            base.OnCreated();

            // Built after base.OnCreated has run, so this polygon selection, created with this
            // tool passed in, is what m_mapSelection holds once creation finishes.
            m_mapSelection = new FogMapSimpleSelectionByPolygon(Context.MxApplication, this);
        }
 
        #endregion
    }
}
