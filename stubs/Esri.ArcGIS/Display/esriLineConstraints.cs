// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriLineConstraints).
namespace ESRI.ArcGIS.Display
{
    public enum esriLineConstraints
    {
        esriConstraintNone = 0,
    }
}
