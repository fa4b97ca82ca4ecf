// Stands in for the ComponentOne chart library (namespace C1.Win.Chart.Designer: ChartDesigner).
using System.Windows.Forms;

namespace C1.Win.Chart.Designer
{
    /// <summary>
    /// Lets the user edit a chart in place: while attached, a property grid beside the chart shows
    /// the chart's settings; Detach removes it again.
    /// </summary>
    public class ChartDesigner
    {
        private readonly FlexChart _chart;
        private PropertyGrid _grid;

        public ChartDesigner(FlexChart chart)
        {
            _chart = chart;
            _grid = new PropertyGrid { SelectedObject = chart, Dock = DockStyle.Right, Width = 240 };
            _grid.PropertyValueChanged += (s, e) => _chart.Invalidate();
            chart.Controls.Add(_grid);
        }

        public void Detach()
        {
            if (_grid != null)
            {
                _chart.Controls.Remove(_grid);
                _grid.Dispose();
                _grid = null;
            }
        }
    }
}
