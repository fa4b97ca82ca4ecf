// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (FieldsClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class FieldsClass : ESRI.ArcGIS.Geodatabase.IFields
    {
    }
}
