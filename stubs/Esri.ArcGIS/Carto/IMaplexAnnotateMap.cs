// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IMaplexAnnotateMap).
namespace ESRI.ArcGIS.Carto
{
    public interface IMaplexAnnotateMap
    {
    }
}
