// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterEdit
    {
    }
}
