// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureClass).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureClass : IObjectClass
    {
        esriGeometryType ShapeType { get; }
        string ShapeFieldName { get; }
        esriFeatureType FeatureType { get; }
        IField AreaField { get; }
        IField LengthField { get; }
        IFeatureDataset FeatureDataset { get; }
        int FeatureClassID { get; }
        IFeature CreateFeature();
        IFeatureBuffer CreateFeatureBuffer();
        IFeature GetFeature(int ID);
        IFeatureCursor GetFeatures(object fids, bool Recycling);
        IFeatureCursor Search(IQueryFilter filter, bool Recycling);
        IFeatureCursor Update(IQueryFilter filter, bool Recycling);
        IFeatureCursor Insert(bool useBuffering);
        int FeatureCount(IQueryFilter QueryFilter);
        ISelectionSet Select(IQueryFilter QueryFilter, esriSelectionType selType, esriSelectionOption selOption, IWorkspace selectionContainer);
    }
}
