// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ISelectionSet).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ISelectionSet
    {
    }
}
