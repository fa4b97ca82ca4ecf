// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRowBuffer).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRowBuffer
    {
    }
}
