// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFeatureSelection).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureSelection
    {
        ISelectionSet SelectionSet { get; set; }
        double BufferDistance { get; set; }
        esriSelectionResultEnum CombinationMethod { get; set; }
        IColor SelectionColor { get; set; }
        ISymbol SelectionSymbol { get; set; }
        bool SetSelectionSymbol { get; set; }
        void Add(IFeature Feature);
        void Clear();
        void SelectFeatures(IQueryFilter Filter, esriSelectionResultEnum Method, bool justOne);
        void SelectionChanged();
    }
}
