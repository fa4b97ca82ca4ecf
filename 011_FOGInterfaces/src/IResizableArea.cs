using System.Drawing;

namespace FOG.Interfaces
{
    public interface IResizableArea
    {
        /// <summary>
        /// Current bounds; Resize sets them.
        /// </summary>
        Rectangle AreaBoundary { get; }

        /// <summary>
        /// Changes the position and size of the object
        /// </summary>
        void Resize(Rectangle newBoundary, ISimpleDrawer simpleDrawer);
    }
}
