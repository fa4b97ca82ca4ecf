// Stands in for the ArcObjects library ESRI.ArcGIS.Maplex (IMaplexAnnotateMap).
namespace ESRI.ArcGIS.Maplex
{
    public interface IMaplexAnnotateMap : ESRI.ArcGIS.Carto.IAnnotateMap
    {
    }
}
