// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPointCollection).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geometry
{
    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
        IndexedProperty<int, IPoint> Point { get; }
        IEnumVertex EnumVertices { get; }
        void AddPoint(IPoint inPoint, ref object before, ref object after);
        void AddPointCollection(IPointCollection newPoints);
        void InsertPoints(int index, int Count, ref IPoint newPoints);
        void RemovePoints(int index, int Count);
        void ReplacePoints(int index, int comeCount, int goCount, ref IPoint newPoints);
        void UpdatePoint(int i, IPoint p);
        void QueryPoint(int index, IPoint outPoint);
    }
}
