// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRecordSetInit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRecordSetInit
    {
    }
}
