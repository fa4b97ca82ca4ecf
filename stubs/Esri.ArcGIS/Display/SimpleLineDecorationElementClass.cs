// Stands in for the ArcObjects library ESRI.ArcGIS.Display (SimpleLineDecorationElementClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Display
{
    public class SimpleLineDecorationElementClass : ISimpleLineDecorationElement
    {
        private readonly List<double> m_positions = new List<double>();

        public IMarkerSymbol MarkerSymbol { get; set; } = new SimpleMarkerSymbolClass();
        public bool Rotate { get; set; } = true;
        public bool FlipAll { get; set; }
        public bool FlipFirst { get; set; }
        public int PositionCount => m_positions.Count;

        public void AddPosition(double position)
        {
            m_positions.Add(position);
        }

        public double get_Position(int index) => m_positions[index];

        public void ClearPositions()
        {
            m_positions.Clear();
        }
    }
}
