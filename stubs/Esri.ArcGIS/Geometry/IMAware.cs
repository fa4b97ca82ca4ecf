// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IMAware).
namespace ESRI.ArcGIS.Geometry
{
    public interface IMAware
    {
        bool MAware { get; set; }
        bool MSimple { get; }
        void DropMs();
    }
}
