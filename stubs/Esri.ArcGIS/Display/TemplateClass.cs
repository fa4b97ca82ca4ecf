// Stands in for the ArcObjects library ESRI.ArcGIS.Display (TemplateClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Display
{
    /// <summary>A dash pattern: marks and gaps measured in intervals.</summary>
    public class TemplateClass : ITemplate
    {
        private readonly List<KeyValuePair<double, double>> m_elements = new List<KeyValuePair<double, double>>();

        public double Interval { get; set; } = 1;
        public int PatternElementCount => m_elements.Count;

        public void AddPatternElement(double mark, double gap)
        {
            m_elements.Add(new KeyValuePair<double, double>(mark, gap));
        }

        public void QueryPatternElement(int index, out double mark, out double gap)
        {
            mark = m_elements[index].Key;
            gap = m_elements[index].Value;
        }

        public void ClearPatternElements()
        {
            m_elements.Clear();
        }
    }
}
