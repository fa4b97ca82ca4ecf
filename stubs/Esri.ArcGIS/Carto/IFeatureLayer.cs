// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFeatureLayer).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
        bool Selectable { get; set; }
        string DataSourceType { get; set; }
        string DisplayField { get; set; }
        bool ScaleSymbols { get; set; }
        IFeatureCursor Search(IQueryFilter queryFilter, bool recycling);
    }
}
