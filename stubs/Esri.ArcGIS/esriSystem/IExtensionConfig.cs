// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IExtensionConfig).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IExtensionConfig
    {
        string Description { get; }
        string ProductName { get; }
        esriExtensionState State { get; set; }
    }
}
