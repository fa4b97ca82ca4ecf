using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.GraphControls.Controls.Utilities.Tools
{
    /// <summary>
    /// Tools manager of a chart with one view port: the tools get the mouse events with the physical
    /// point under the mouse (ChartMouseEventArgs).
    /// </summary>
    public class SingleViewPortToolsManager : ToolsManager
    {
        public SingleViewPortToolsManager(FogChart mainDrawingControl)
            : base(mainDrawingControl)
        {
        }

        protected override MouseEventArgs ToToolEventArgs(MouseEventArgs e)
        {
            ISingleViewPortGraphArea workArea = MainDrawingControl.WorkArea as ISingleViewPortGraphArea;
            if (workArea == null || workArea.ViewPort == null)
                return e;
            return new ChartMouseEventArgs(e, workArea.ViewPort.ConvertToPhysical(e.Location));
        }
    }
}
