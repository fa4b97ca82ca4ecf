// Stands in for the ArcObjects library ESRI.ArcGIS.CartoUI (DataGraphWindowClass).
namespace ESRI.ArcGIS.CartoUI
{
    public class DataGraphWindowClass
    {
    }
}
