// Stands in for the ArcObjects library ESRI.ArcGIS.Maplex (PointPlacementPrioritiesClass).
namespace ESRI.ArcGIS.Maplex
{
    public class PointPlacementPrioritiesClass : IPointPlacementPriorities
    {
        public int AboveCenter { get; set; } = 2;
        public int AboveLeft { get; set; } = 2;
        public int AboveRight { get; set; } = 1;
        public int BelowCenter { get; set; } = 3;
        public int BelowLeft { get; set; } = 3;
        public int BelowRight { get; set; } = 2;
        public int CenterLeft { get; set; } = 3;
        public int CenterRight { get; set; } = 2;
    }
}
