// Stands in for the ArcObjects library ESRI.ArcGIS.Maplex (IPointPlacementPriorities).
namespace ESRI.ArcGIS.Maplex
{
    public interface IPointPlacementPriorities
    {
    }
}
