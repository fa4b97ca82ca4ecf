// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IElementProperties).
namespace ESRI.ArcGIS.Carto
{
    public interface IElementProperties
    {
    }
}
