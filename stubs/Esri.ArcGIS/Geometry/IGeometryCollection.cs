// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IGeometryCollection).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geometry
{
    public interface IGeometryCollection
    {
        int GeometryCount { get; }
        IGeometry get_Geometry(int index);
        IndexedProperty<int, IGeometry> Geometry { get; }
        void AddGeometry(IGeometry inGeometry, ref object before, ref object after);
        void AddGeometryCollection(IGeometryCollection newGeometries);
        void InsertGeometries(int index, int Count, ref IGeometry newGeometries);
        void RemoveGeometries(int index, int Count);
        void GeometriesChanged();
    }
}
