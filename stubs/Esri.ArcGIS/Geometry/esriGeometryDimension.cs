// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (esriGeometryDimension).
namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryDimension
    {
        esriGeometry0Dimension = 1,
        esriGeometry1Dimension = 2,
        esriGeometry2Dimension = 4,
        esriGeometry25Dimension = 5,
        esriGeometry3Dimension = 6,
        esriGeometryNoDimension = 0,
    }
}
