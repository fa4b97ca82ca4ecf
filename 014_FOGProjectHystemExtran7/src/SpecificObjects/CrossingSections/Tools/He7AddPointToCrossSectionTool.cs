/*
 * A chart tool that adds a cross-section vertex where the user left-clicks. It uses the click's
 * chart (physical) coordinates and lets the editor decide whether new points are allowed.
 */
extern alias FOGControls;

using System.Windows.Forms;
using FOG.GraphControls.Controls;
using FOG.GraphControls.Controls.Utilities.Tools;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections.Tools
{
    internal class He7AddPointToCrossSectionTool : GraphicControlTool, IHe7CrossSectionEditorTool
    {
        public He7AddPointToCrossSectionTool() : base(FogChartToolCode.ZoomIn)
        {

        }

        public He7CrossingSectionEditor MainControl { get; set; }

        public override bool AcceptMouseEvent(object sender, MouseEventArgs e, MouseEventType eventType)
        {
            // Every other button and event type is filtered out before OnMouseClick runs.
            return (e.Button==MouseButtons.Left)&&(eventType == MouseEventType.MouseClick);
        }

        public override bool OnMouseClick(Control sender, MouseEventArgs e)
        {
            bool accepted = base.OnMouseClick(sender, e);
            if(!accepted)
                return false;
            // The chart is expected to pass ChartMouseEventArgs; any other argument type makes
            // this cast throw.
            ChartMouseEventArgs args = (ChartMouseEventArgs) e;
            // When the editor refuses new points, the click is still reported as handled.
            if(MainControl.CanAcceptNewPoints)
                MainControl.AddVertex(args.PhysicalPoint.X, args.PhysicalPoint.Y, false);
            return true;
        }
    }
}
