// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (GroupElementClass).
namespace ESRI.ArcGIS.Carto
{
    public class GroupElementClass : ESRI.ArcGIS.Carto.IGroupElement
    {
    }
}
