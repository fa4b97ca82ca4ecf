// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IIndexQuery2).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IIndexQuery2
    {
        void NearestFeature(IGeometry pGeometry, out int pFID, out double pDistance);
        void IntersectedFeatures(IGeometry pGeometry, out object pFIDs);
        void WithinDistance(IGeometry pGeometry, double distance, out object pFIDs);
    }
}
