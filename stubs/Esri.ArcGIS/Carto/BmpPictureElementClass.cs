// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (BmpPictureElementClass).
namespace ESRI.ArcGIS.Carto
{
    public class BmpPictureElementClass
    {
    }
}
