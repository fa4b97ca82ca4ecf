// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IESRISpatialReferenceGEN).
namespace ESRI.ArcGIS.Geometry
{
    public interface IESRISpatialReferenceGEN
    {
        void ExportToESRISpatialReference(out string str, out int cBytesWrote);
    }
}
