// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (BasicOverposterLayerPropertiesClass).
using ESRI.ArcGIS.Maplex;

namespace ESRI.ArcGIS.Carto
{
    public class BasicOverposterLayerPropertiesClass : IBasicOverposterLayerProperties
    {
        public ILineLabelPosition LineLabelPosition { get; set; } = new LineLabelPositionClass();
        public IPointPlacementPriorities PointPlacementPriorities { get; set; } = new PointPlacementPrioritiesClass();
        public int NumLabelsOption { get; set; }
        public int FeatureType { get; set; }
    }
}
