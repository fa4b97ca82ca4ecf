/*
 * Declares the user-interface side of manual assignment. It mirrors the tool's start, stop,
 * selection, keyboard and mouse callbacks and exposes the IFogManualAssignmentToolImpl it uses and
 * the current strategy. It offers Initialize, Reset, ClearAll and Assign.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogManualAssignmentGui
    {
        void OnStarted();

        bool OnStoped();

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

        IFogManualAssignmentToolImpl AssignmentToolImpl { get; }

        void Initialize();

        void ClearAll();

        void Assign();

        IFogManualAssignmentStrategy CurrentAssignmentStrategy { get; }
    }
}
