// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDisplayRelationshipClass).
namespace ESRI.ArcGIS.Carto
{
    public class IDisplayRelationshipClass
    {
    }
}
