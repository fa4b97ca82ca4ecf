// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IClassSchemaEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IClassSchemaEdit
    {
    }
}
