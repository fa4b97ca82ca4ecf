// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IZAware).
namespace ESRI.ArcGIS.Geometry
{
    public interface IZAware
    {
        bool ZAware { get; set; }
        bool ZSimple { get; }
        void DropZs();
    }
}
