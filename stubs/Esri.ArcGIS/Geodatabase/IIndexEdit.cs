// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IIndexEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IIndexEdit
    {
    }
}
