// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IExtension).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IExtension
    {
        string Name { get; }
        void Startup(ref object initializationData);
        void Shutdown();
    }
}
