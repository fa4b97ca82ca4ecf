// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IRasterClassifyColorRampRenderer).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    public interface IRasterClassifyColorRampRenderer
    {
        int ClassCount { get; set; }
        string ClassField { get; set; }
        double get_Break(int Index);
        void set_Break(int Index, double Value);
        IndexedProperty<int, double> Break { get; }
        string get_Label(int Index);
        void set_Label(int Index, string Label);
        IndexedProperty<int, string> Label { get; }
        ISymbol get_Symbol(int Index);
        void set_Symbol(int Index, ISymbol Symbol);
        IndexedProperty<int, ISymbol> Symbol { get; }
    }
}
