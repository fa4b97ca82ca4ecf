// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (IToolControl).
namespace ESRI.ArcGIS.SystemUI
{
    public interface IToolControl
    {
    }
}
