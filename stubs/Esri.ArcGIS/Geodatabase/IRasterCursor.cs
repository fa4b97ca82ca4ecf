// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterCursor).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterCursor
    {
    }
}
