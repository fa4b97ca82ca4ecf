// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ClassBreaksRendererClass).
namespace ESRI.ArcGIS.Carto
{
    public class ClassBreaksRendererClass : ESRI.ArcGIS.Carto.IClassBreaksRenderer
    {
    }
}
