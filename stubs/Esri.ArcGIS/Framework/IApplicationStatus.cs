// Stands in for the ArcObjects library ESRI.ArcGIS.Framework (IApplicationStatus).
namespace ESRI.ArcGIS.Framework
{
    public interface IApplicationStatus
    {
        bool Initialized { get; }
    }
}
