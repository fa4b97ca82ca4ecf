/*
 * Draws an area directly through a simple drawer, and CanDrawArea reports whether drawing is
 * possible.
 */
namespace FOG.Interfaces
{
    public interface IProfileAreaDrawer
    {
        void DrawDirect(ISimpleDrawer simpleDrawer);
        bool CanDrawArea();
    }
}
