// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IClassBreaksRenderer).
namespace ESRI.ArcGIS.Carto
{
    public interface IClassBreaksRenderer
    {
    }
}
