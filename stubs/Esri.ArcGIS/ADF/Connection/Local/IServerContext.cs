// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.Connection.Local (IServerContext).
namespace ESRI.ArcGIS.ADF.Connection.Local
{
    public interface IServerContext
    {
    }
}
