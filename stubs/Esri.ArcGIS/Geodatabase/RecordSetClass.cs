// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (RecordSetClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class RecordSetClass
    {
    }
}
