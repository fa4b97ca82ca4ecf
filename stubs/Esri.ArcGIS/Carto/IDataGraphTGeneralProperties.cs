// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDataGraphTGeneralProperties).
namespace ESRI.ArcGIS.Carto
{
    public interface IDataGraphTGeneralProperties
    {
        string Title { get; set; }
        string SubTitle { get; set; }
    }
}
