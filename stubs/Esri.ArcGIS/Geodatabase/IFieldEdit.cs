// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFieldEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFieldEdit
    {
    }
}
