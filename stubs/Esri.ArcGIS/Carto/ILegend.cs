// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILegend).
namespace ESRI.ArcGIS.Carto
{
    public interface ILegend
    {
        string Title { get; set; }
        int ItemCount { get; }
        void Refresh();
    }
}
