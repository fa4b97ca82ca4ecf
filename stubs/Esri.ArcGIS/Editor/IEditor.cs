// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (IEditor).
namespace ESRI.ArcGIS.Editor
{
    public interface IEditor
    {
    }
}
