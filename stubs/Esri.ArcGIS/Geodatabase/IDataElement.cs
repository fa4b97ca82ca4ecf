// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IDataElement).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDataElement
    {
    }
}
