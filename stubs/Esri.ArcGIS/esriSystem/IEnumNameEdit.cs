// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IEnumNameEdit).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IEnumNameEdit
    {
    }
}
