/*
 * Declares tool-side handlers for manual assignment: click and deactivation, enabled state, and
 * the start, break and stop of a map selection with its geometry. It also receives raw key and
 * mouse events with button and shift codes, project changes and reset.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogManualAssignmentToolImpl
    {
        void OnClicked();

        bool OnDeactivate();

        bool IsEnabled();

        void OnStartSelect();

        void OnBreakSelect();

        void OnStopSelect(IGeometry selection);

        void OnKeyDown(int keyCode, int shift);

        void OnKeyUp(int keyCode, int shift);

        void OnMouseDown(int button, int shift, int x, int y);

        void OnMouseMove(int button, int shift, int x, int y);

        void OnMouseUp(int button, int shift, int x, int y);

        void OnCurrentProjectChanged();

        void Reset();
    }
}
