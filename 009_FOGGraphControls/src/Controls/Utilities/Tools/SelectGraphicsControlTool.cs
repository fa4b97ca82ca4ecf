using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.GraphControls.Controls.Utilities.Tools
{
    /// <summary>
    /// Selects by a click or by a dragged rectangle.
    /// </summary>
    public class SelectGraphicsControlTool : RectangleGraphicControlTool
    {
        public SelectGraphicsControlTool()
            : base(FogChartToolCode.SelectTool, FrameStyle.Dashed, DragAreaType.All)
        {
        }
    }
}
