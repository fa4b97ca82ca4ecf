// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IStandaloneTableCollection).
namespace ESRI.ArcGIS.Carto
{
    public interface IStandaloneTableCollection
    {
    }
}
