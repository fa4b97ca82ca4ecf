/*
 * Receives map tool input (mouse, double click, keys), can cancel a selection in progress, and
 * redraws into the device context handle given to Refresh.
 */
namespace FOG.Interfaces
{
    public interface IFogMapSelection
    {
        void BreakSelect();
        void OnMouseDown(int button, int shift, int x, int y);
        void OnMouseMove(int button, int shift, int x, int y);
        void OnMouseUp(int button, int shift, int x, int y);
        void OnDblClick();
        void OnKeyDown(int keyCode, int shift);
        void Refresh(int hdc);
    }
}
