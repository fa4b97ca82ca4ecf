// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IBasicOverposterLayerProperties).
using ESRI.ArcGIS.Maplex;

namespace ESRI.ArcGIS.Carto
{
    public interface IBasicOverposterLayerProperties
    {
        ILineLabelPosition LineLabelPosition { get; set; }
        IPointPlacementPriorities PointPlacementPriorities { get; set; }
        int NumLabelsOption { get; set; }
        int FeatureType { get; set; }
    }
}
