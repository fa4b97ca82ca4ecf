// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IESRISpatialReferenceGEN2).
namespace ESRI.ArcGIS.Geometry
{
    public interface IESRISpatialReferenceGEN2 : IESRISpatialReferenceGEN
    {
        void ExportToESRISpatialReference2(out string str, out int cBytesWrote);
    }
}
