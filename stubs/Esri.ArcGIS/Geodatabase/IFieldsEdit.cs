// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFieldsEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFieldsEdit
    {
    }
}
