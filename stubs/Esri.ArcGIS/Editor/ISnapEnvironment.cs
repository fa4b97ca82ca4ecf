// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (ISnapEnvironment).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
    public interface ISnapEnvironment
    {
        double SnapTolerance { get; set; }
        esriSnapToleranceUnits SnapToleranceUnits { get; set; }
        int SnapAgentCount { get; }
        object get_SnapAgent(int Index);
        void AddSnapAgent(object snapAgent);
        void RemoveSnapAgent(int Index);
        bool SnapPoint(IPoint Point);
    }
}
