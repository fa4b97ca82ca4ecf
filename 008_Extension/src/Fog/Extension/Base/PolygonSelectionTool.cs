/*
 * Registers a COM-visible polygon selection tool that relies on BaseSelectionTool for Escape
 * handling and for applying the finished shape to layers. The constructor sets the cross cursor,
 * bitmap, category and caption. OnCreated runs the base creation first and then attaches a polygon
 * map selection bound to this tool.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FOG.Extension.Base
{
    [ComVisible(true), Guid("8C378CA2-F65B-4d76-B9EA-1E155CC342AF"),
    ProgId("FOG.Extension.Base.PolygonSelectionTool"),
    ClassInterface(ClassInterfaceType.None)]
    public sealed class PolygonSelectionTool : BaseSelectionTool
    {
        public PolygonSelectionTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "FOG.Extension.Selection.res.PolygonSelectionTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGDesign_PolygonSelectionTool";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.POLYGON_SELECTION_TOOL);
        }

        protected override void OnCreated()
        {
            base.OnCreated();
            // The selection object receives this tool as its second argument, and the shape it
            // captures is then handled by the BaseSelectionTool selection callbacks.
            m_mapSelection = new FOG.Common.ArcGisSystem.MapSelection.FogMapSimpleSelectionByPolygon(Context.MxApplication, this);
        }
    }
}
