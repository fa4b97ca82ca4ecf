// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILayerFields).
namespace ESRI.ArcGIS.Carto
{
    public interface ILayerFields
    {
    }
}
