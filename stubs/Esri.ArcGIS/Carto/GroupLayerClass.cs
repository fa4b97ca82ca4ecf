// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (GroupLayerClass).
namespace ESRI.ArcGIS.Carto
{
    public class GroupLayerClass : ESRI.ArcGIS.Carto.IGroupLayer
    {
    }
}
