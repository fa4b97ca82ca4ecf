// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.BaseClasses (BaseToolbar).
namespace ESRI.ArcGIS.ADF.BaseClasses
{
    public class BaseToolbar
    {
    }
}
