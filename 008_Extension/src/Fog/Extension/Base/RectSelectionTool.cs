/*
 * Registers a COM-visible rectangle selection tool that relies on BaseSelectionTool for Escape
 * handling and for applying the finished shape to layers. The constructor sets the cross cursor,
 * bitmap, category and caption. OnCreated runs the base creation first and then attaches a
 * rectangle map selection bound to this tool.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FOG.Extension.Base
{
    [ComVisible(true), Guid("405670C3-12F1-4fc0-A56F-8061717D62A4"),
    ProgId("FOG.Extension.Base.RectSelectionTool"),
    ClassInterface(ClassInterfaceType.None)]
    public sealed class RectSelectionTool : BaseSelectionTool
    {
        public RectSelectionTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "FOG.Extension.Selection.res.RectSelectionTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGDesign_RectSelectionTool";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.RECT_SELECTION_TOOL);
        }

        protected override void OnCreated()
        {
            base.OnCreated();
            // The selection object receives this tool as its second argument, and the rectangle it
            // captures is then handled by the BaseSelectionTool selection callbacks.
            m_mapSelection = new FOG.Common.ArcGisSystem.MapSelection.FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
        }
    }
}
