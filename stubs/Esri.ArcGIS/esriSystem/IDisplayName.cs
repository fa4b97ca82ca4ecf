// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IDisplayName).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IDisplayName
    {
        string NameString { get; }
    }
}
