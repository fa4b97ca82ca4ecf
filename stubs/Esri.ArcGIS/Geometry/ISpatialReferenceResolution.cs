// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISpatialReferenceResolution).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReferenceResolution
    {
        double get_XYResolution(bool bStandardUnits);
        void set_XYResolution(bool bStandardUnits, double XYResolution);
        void SetDefaultXYResolution();
        void ConstructFromHorizon();
    }
}
