// Stands in for the ArcObjects library ESRI.ArcGIS.Maplex (MaplexAnnotateMapClass).
namespace ESRI.ArcGIS.Maplex
{
    /// <summary>The Maplex label engine of a map.</summary>
    public class MaplexAnnotateMapClass : IMaplexAnnotateMap
    {
        public string Name => "ESRI Maplex Label Engine";
    }
}
