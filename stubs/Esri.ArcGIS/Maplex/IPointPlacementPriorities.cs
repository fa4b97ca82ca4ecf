// Stands in for the ArcObjects library ESRI.ArcGIS.Maplex (IPointPlacementPriorities).
namespace ESRI.ArcGIS.Maplex
{
    public interface IPointPlacementPriorities
    {
        int AboveCenter { get; set; }
        int AboveLeft { get; set; }
        int AboveRight { get; set; }
        int BelowCenter { get; set; }
        int BelowLeft { get; set; }
        int BelowRight { get; set; }
        int CenterLeft { get; set; }
        int CenterRight { get; set; }
    }
}
