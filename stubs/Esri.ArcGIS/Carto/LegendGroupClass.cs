// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LegendGroupClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Carto
{
    public class LegendGroupClass : ILegendGroup
    {
        private readonly List<ILegendClass> m_classes = new List<ILegendClass>();

        public string Heading { get; set; }
        public bool Visible { get; set; } = true;
        public bool Editable { get; set; } = true;
        public int ClassCount => m_classes.Count;
        public ILegendClass get_Class(int Index) => m_classes[Index];
        public void AddClass(ILegendClass LegendClass) => m_classes.Add(LegendClass);
        public void InsertClass(int Index, ILegendClass LegendClass) => m_classes.Insert(Index, LegendClass);
        public void RemoveClass(int Index) => m_classes.RemoveAt(Index);
        public void ClearClasses() => m_classes.Clear();
    }
}
