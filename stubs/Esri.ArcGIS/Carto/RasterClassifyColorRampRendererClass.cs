// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (RasterClassifyColorRampRendererClass).
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>Classifies raster cells by breaks; class i reaches up to break i + 1.</summary>
    public class RasterClassifyColorRampRendererClass : IRasterClassifyColorRampRenderer, IRasterRenderer, ILegendInfo
    {
        private readonly List<double> m_breaks = new List<double> { 0 };
        private readonly List<string> m_labels = new List<string>();
        private readonly List<ISymbol> m_symbols = new List<ISymbol>();

        public int ClassCount
        {
            get => m_labels.Count;
            set
            {
                while (m_labels.Count < value) { m_labels.Add(string.Empty); m_symbols.Add(null); }
                while (m_breaks.Count < value + 1) m_breaks.Add(0);
                if (m_labels.Count > value) { m_labels.RemoveRange(value, m_labels.Count - value); m_symbols.RemoveRange(value, m_symbols.Count - value); }
                if (m_breaks.Count > value + 1) m_breaks.RemoveRange(value + 1, m_breaks.Count - value - 1);
            }
        }

        public string ClassField { get; set; }
        public IRaster Raster { get; set; }
        public object ResamplingType { get; set; }

        public double get_Break(int Index) => m_breaks[Index];
        public void set_Break(int Index, double Value) => m_breaks[Index] = Value;
        public IndexedProperty<int, double> Break => new IndexedProperty<int, double>(get_Break, set_Break);
        public string get_Label(int Index) => m_labels[Index];
        public void set_Label(int Index, string Label) => m_labels[Index] = Label;
        public IndexedProperty<int, string> Label => new IndexedProperty<int, string>(get_Label, set_Label);
        public ISymbol get_Symbol(int Index) => m_symbols[Index];
        public void set_Symbol(int Index, ISymbol Symbol) => m_symbols[Index] = Symbol;
        public IndexedProperty<int, ISymbol> Symbol => new IndexedProperty<int, ISymbol>(get_Symbol, set_Symbol);

        /// <summary>
        /// Update does nothing in this stub, while in ArcObjects it applies the renderer's changed
        /// settings to its raster before drawing.
        /// </summary>
        public void Update()
        {
        }

        public int LegendGroupCount => 1;
        public ILegendItem LegendItem => null;
        public bool SymbolsAreGraduated { get; set; } = true;

        public ILegendGroup get_LegendGroup(int Index)
        {
            var group = new LegendGroupClass();
            for (int i = 0; i < m_labels.Count; i++) group.AddClass(new LegendClassClass { Label = m_labels[i], Symbol = m_symbols[i] });
            return group;
        }
    }
}
