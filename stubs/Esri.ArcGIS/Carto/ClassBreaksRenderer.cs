// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ClassBreaksRenderer).
namespace ESRI.ArcGIS.Carto
{
    public class ClassBreaksRenderer : ClassBreaksRendererClass
    {
    }
}
