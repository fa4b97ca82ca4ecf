// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (esriViewDrawPhase).
namespace ESRI.ArcGIS.Carto
{
    public enum esriViewDrawPhase
    {
        esriViewNone = 0,
        esriViewBackground = 1,
        esriViewGeography = 2,
        esriViewGeoSelection = 4,
        esriViewGraphics = 8,
        esriViewGraphicSelection = 16,
        esriViewForeground = 32,
        esriViewAll = 255,
    }
}
