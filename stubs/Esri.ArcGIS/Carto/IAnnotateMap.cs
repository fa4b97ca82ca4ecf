// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IAnnotateMap).
namespace ESRI.ArcGIS.Carto
{
    public interface IAnnotateMap
    {
        string Name { get; }
    }
}
