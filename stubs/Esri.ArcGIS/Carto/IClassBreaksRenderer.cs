// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IClassBreaksRenderer).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lacks the Description and ExclusionSet members of the ArcObjects IClassBreaksRenderer.
    /// </summary>
    public interface IClassBreaksRenderer
    {
        string Field { get; set; }
        string NormField { get; set; }
        int BreakCount { get; set; }
        double MinimumBreak { get; set; }
        bool SortClassesAscending { get; set; }
        double get_Break(int Index);
        void set_Break(int Index, double Value);
        IndexedProperty<int, double> Break { get; }
        ISymbol get_Symbol(int Index);
        void set_Symbol(int Index, ISymbol Symbol);
        IndexedProperty<int, ISymbol> Symbol { get; }
        string get_Label(int Index);
        void set_Label(int Index, string Label);
        IndexedProperty<int, string> Label { get; }
        ISymbol BackgroundSymbol { get; set; }
    }
}
