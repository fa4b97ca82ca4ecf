/*
 * Callbacks for a selection tool: start, finish with the selected geometry, cancel and
 * deactivation.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogMapSelectionTool
    {
        void OnDeactiveTool();

        void OnStartSelect();

        void OnStopSelect(IGeometry selection);

        void OnBreakSelect();
    }
}
