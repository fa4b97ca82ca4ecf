// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IActiveView).
namespace ESRI.ArcGIS.Carto
{
    public interface IActiveView
    {
    }
}
