// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IPictureElement).
namespace ESRI.ArcGIS.Carto
{
    public interface IPictureElement
    {
    }
}
