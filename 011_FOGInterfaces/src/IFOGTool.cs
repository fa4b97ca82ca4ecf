namespace FOG.Interfaces
{
    /// <summary>
    /// A map tool of the add-in: the mouse and key handlers the host forwards to the active tool.
    /// </summary>
    public interface IFOGTool
    {
        /// <summary>
        /// Returns whether the tool may be deactivated.
        /// </summary>
        bool OnDeactivate();

        bool OnContextMenu(int x, int y);

        void OnDblClick();

        void OnKeyDown(int keyCode, int shift);

        void OnKeyUp(int keyCode, int shift);

        void OnMouseDown(int button, int shift, int x, int y);

        void OnMouseMove(int button, int shift, int x, int y);

        void OnMouseUp(int button, int shift, int x, int y);

        /// <summary>
        /// Redraws the tool's feedback on the given device context.
        /// </summary>
        void Refresh(int hdc);
    }
}
