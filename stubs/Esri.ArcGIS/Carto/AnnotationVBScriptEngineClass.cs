// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (AnnotationVBScriptEngineClass).
namespace ESRI.ArcGIS.Carto
{
    public class AnnotationVBScriptEngineClass
    {
    }
}
