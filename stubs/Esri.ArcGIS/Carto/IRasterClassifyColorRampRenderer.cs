// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IRasterClassifyColorRampRenderer).
namespace ESRI.ArcGIS.Carto
{
    public interface IRasterClassifyColorRampRenderer
    {
    }
}
