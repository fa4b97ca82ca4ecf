// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (AnnotateMapClass).
namespace ESRI.ArcGIS.Carto
{
    /// <summary>The standard label engine of a map.</summary>
    public class AnnotateMapClass : IAnnotateMap
    {
        public string Name => "ESRI Standard Label Engine";
    }
}
