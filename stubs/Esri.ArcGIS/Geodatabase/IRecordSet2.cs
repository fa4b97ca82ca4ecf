// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRecordSet2).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRecordSet2
    {
    }
}
