/*
 * Callback that receives a picked point with its owner name, and the tool's deactivation.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogCoordinateToolReceiver
    {
        void OnDeactiveTool();

        void OnPointSelected(IPoint selectedPoint, string ownerName);
    }
}
