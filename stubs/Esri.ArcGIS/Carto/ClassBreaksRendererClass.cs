// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ClassBreaksRendererClass).
using System;
using System.Collections.Generic;
using System.Globalization;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>Draws each feature with the symbol of the class its value falls in; class i reaches up to break i.</summary>
    public class ClassBreaksRendererClass : RendererBase, IClassBreaksRenderer, IClassBreaksUIProperties, IDataSampling, IRotationRenderer
    {
        private readonly List<double> m_breaks = new List<double>();
        private readonly List<ISymbol> m_symbols = new List<ISymbol>();
        private readonly List<string> m_labels = new List<string>();
        private readonly List<double> m_lowBreaks = new List<double>();

        public string Field { get; set; }
        public string NormField { get; set; }
        public double MinimumBreak { get; set; }
        public bool SortClassesAscending { get; set; } = true;
        public ISymbol BackgroundSymbol { get; set; }
        public string ColorRamp { get; set; }
        public UID Method { get; set; }
        public bool ShowClassGaps { get; set; }
        public int MaxSampleSize { get; set; } = 10000;
        public double SampleRate { get; set; }
        public string RotationField { get; set; }
        public esriSymbolRotationType RotationType { get; set; }

        public int BreakCount
        {
            get => m_breaks.Count;
            set
            {
                Resize(m_breaks, value, 0.0);
                Resize(m_symbols, value, null);
                Resize(m_labels, value, string.Empty);
                Resize(m_lowBreaks, value, 0.0);
            }
        }

        private static void Resize<T>(List<T> list, int count, T empty)
        {
            while (list.Count < count) list.Add(empty);
            if (list.Count > count) list.RemoveRange(count, list.Count - count);
        }

        public double get_Break(int Index) => m_breaks[Index];
        public void set_Break(int Index, double Value) => m_breaks[Index] = Value;
        public IndexedProperty<int, double> Break => new IndexedProperty<int, double>(get_Break, set_Break);
        public ISymbol get_Symbol(int Index) => m_symbols[Index];
        public void set_Symbol(int Index, ISymbol Symbol) => m_symbols[Index] = Symbol;
        public IndexedProperty<int, ISymbol> Symbol => new IndexedProperty<int, ISymbol>(get_Symbol, set_Symbol);
        public string get_Label(int Index) => m_labels[Index];
        public void set_Label(int Index, string Label) => m_labels[Index] = Label;
        public IndexedProperty<int, string> Label => new IndexedProperty<int, string>(get_Label, set_Label);
        public double get_LowBreak(int Index) => m_lowBreaks[Index];
        public void set_LowBreak(int Index, double Value) => m_lowBreaks[Index] = Value;
        public IndexedProperty<int, double> LowBreak => new IndexedProperty<int, double>(get_LowBreak, set_LowBreak);

        /// <summary>
        /// NormField, LowBreak and SortClassesAscending are not used here, and values below
        /// MinimumBreak or above the last break get BackgroundSymbol. ArcObjects divides the value
        /// by the normalization field and uses BackgroundSymbol only as the fill behind graduated
        /// symbols on polygons.
        /// </summary>
        public override ISymbol get_SymbolByFeature(IFeature Feature)
        {
            object value = ValueOf(Feature, Field);
            if (value == null || value is DBNull) return BackgroundSymbol;
            double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (number < MinimumBreak) return BackgroundSymbol;
            for (int i = 0; i < m_breaks.Count; i++)
                if (number <= m_breaks[i]) return m_symbols[i];
            return BackgroundSymbol;
        }

        public override int LegendGroupCount => 1;

        public override ILegendGroup get_LegendGroup(int Index)
        {
            var group = new LegendGroupClass { Heading = Field };
            for (int i = 0; i < m_breaks.Count; i++) group.AddClass(new LegendClassClass { Label = m_labels[i], Symbol = m_symbols[i] });
            return group;
        }
    }
}
