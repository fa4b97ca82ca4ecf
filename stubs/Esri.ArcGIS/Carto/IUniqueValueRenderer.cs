// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IUniqueValueRenderer).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    public interface IUniqueValueRenderer
    {
        int FieldCount { get; set; }
        string get_Field(int Index);
        void set_Field(int Index, string Field);
        IndexedProperty<int, string> Field { get; }
        string FieldDelimiter { get; set; }
        ISymbol DefaultSymbol { get; set; }
        string DefaultLabel { get; set; }
        bool UseDefaultSymbol { get; set; }
        int ValueCount { get; }
        string get_Value(int Index);
        IndexedProperty<int, string> Value { get; }
        void AddValue(string Value, string Heading, ISymbol Symbol);
        void RemoveValue(string Value);
        void RemoveAllValues();
        ISymbol get_Symbol(string Value);
        void set_Symbol(string Value, ISymbol Symbol);
        IndexedProperty<string, ISymbol> Symbol { get; }
        string get_Label(string Value);
        void set_Label(string Value, string Label);
        IndexedProperty<string, string> Label { get; }
        string ColorScheme { get; set; }
        string get_FieldType(int Index);
        void set_FieldType(int Index, bool isString);
        IndexedProperty<int, bool> FieldType { get; }
    }
}
