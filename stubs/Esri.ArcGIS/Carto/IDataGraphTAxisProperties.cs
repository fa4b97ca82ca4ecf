// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDataGraphTAxisProperties).
namespace ESRI.ArcGIS.Carto
{
    public interface IDataGraphTAxisProperties
    {
        string Title { get; set; }
        string DateTimeFormat { get; set; }
        bool Visible { get; set; }
    }
}
