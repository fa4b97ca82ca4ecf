// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (UniqueValueRenderer).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>Draws each feature with the symbol of its value (of up to three fields, joined).</summary>
    public class UniqueValueRenderer : RendererBase, IUniqueValueRenderer, IRotationRenderer
    {
        private readonly string[] m_fields = new string[3];
        private readonly bool[] m_fieldIsString = new bool[3];
        private readonly List<string> m_values = new List<string>();
        private readonly Dictionary<string, ISymbol> m_symbols = new Dictionary<string, ISymbol>();
        private readonly Dictionary<string, string> m_labels = new Dictionary<string, string>();

        public int FieldCount { get; set; }
        public string get_Field(int Index) => m_fields[Index];
        public void set_Field(int Index, string Field) => m_fields[Index] = Field;
        public IndexedProperty<int, string> Field => new IndexedProperty<int, string>(get_Field, set_Field);
        public string FieldDelimiter { get; set; } = ", ";
        public ISymbol DefaultSymbol { get; set; }
        public string DefaultLabel { get; set; } = "<all other values>";
        public bool UseDefaultSymbol { get; set; } = true;
        public int ValueCount => m_values.Count;
        public string get_Value(int Index) => m_values[Index];
        public IndexedProperty<int, string> Value => new IndexedProperty<int, string>(get_Value);
        public string ColorScheme { get; set; }
        /// <summary>
        /// RotationField and RotationType are only stored in this stub, while ArcObjects rotates
        /// marker symbols by the field's value when drawing.
        /// </summary>
        public string RotationField { get; set; }
        public esriSymbolRotationType RotationType { get; set; }

        /// <summary>
        /// Heading is ignored in this stub, while ArcObjects files the value under that heading in
        /// the legend.
        /// </summary>
        public void AddValue(string Value, string Heading, ISymbol Symbol)
        {
            if (m_values.Contains(Value)) throw new ArgumentException("The value " + Value + " is there already.");
            m_values.Add(Value);
            m_symbols[Value] = Symbol;
            m_labels[Value] = Value;
        }

        public void RemoveValue(string Value)
        {
            m_values.Remove(Value);
            m_symbols.Remove(Value);
            m_labels.Remove(Value);
        }

        public void RemoveAllValues()
        {
            m_values.Clear();
            m_symbols.Clear();
            m_labels.Clear();
        }

        public ISymbol get_Symbol(string Value) => m_symbols.TryGetValue(Value, out var symbol) ? symbol : null;
        public void set_Symbol(string Value, ISymbol Symbol) => m_symbols[Value] = Symbol;
        public IndexedProperty<string, ISymbol> Symbol => new IndexedProperty<string, ISymbol>(get_Symbol, set_Symbol);
        public string get_Label(string Value) => m_labels.TryGetValue(Value, out var label) ? label : null;
        public void set_Label(string Value, string Label) => m_labels[Value] = Label;
        public IndexedProperty<string, string> Label => new IndexedProperty<string, string>(get_Label, set_Label);
        public string get_FieldType(int Index) => m_fieldIsString[Index] ? "String" : "Numeric";
        public void set_FieldType(int Index, bool isString) => m_fieldIsString[Index] = isString;
        public IndexedProperty<int, bool> FieldType => new IndexedProperty<int, bool>(i => m_fieldIsString[i], set_FieldType);

        public override ISymbol get_SymbolByFeature(IFeature Feature)
        {
            var parts = Enumerable.Range(0, Math.Max(1, FieldCount))
                .Select(i => Convert.ToString(ValueOf(Feature, m_fields[i]) is DBNull ? "<Null>" : ValueOf(Feature, m_fields[i]), CultureInfo.InvariantCulture));
            string key = string.Join(FieldDelimiter, parts);
            return m_symbols.TryGetValue(key, out var symbol) ? symbol : UseDefaultSymbol ? DefaultSymbol : null;
        }

        public override int LegendGroupCount => 1;

        public override ILegendGroup get_LegendGroup(int Index)
        {
            var group = new LegendGroupClass { Heading = m_fields[0] };
            foreach (var value in m_values) group.AddClass(new LegendClassClass { Label = get_Label(value), Symbol = get_Symbol(value) });
            return group;
        }
    }
}
