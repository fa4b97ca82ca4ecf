// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ISelection).
namespace ESRI.ArcGIS.Carto
{
    public interface ISelection
    {
        void Clear();
    }
}
