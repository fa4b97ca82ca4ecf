// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IEnumVertex).
namespace ESRI.ArcGIS.Geometry
{
    public interface IEnumVertex
    {
        void Reset();
        void Next(out IPoint outVertex, out int partIndex, out int vertexIndex);
    }
}
