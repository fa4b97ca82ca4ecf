// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IDocument).
namespace ESRI.ArcGIS.Framework
{
    public interface IDocument
    {
        ICommandBars CommandBars { get; }
        ESRI.ArcGIS.esriSystem.UID ID { get; }
        string Title { get; set; }
        IApplication Parent { get; }
        string Type { get; }
        bool Accelerator { get; }
    }
}
