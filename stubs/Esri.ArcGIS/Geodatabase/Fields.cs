// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (Fields).
namespace ESRI.ArcGIS.Geodatabase
{
    public class Fields : ESRI.ArcGIS.Geodatabase.FieldsClass
    {
    }
}
