using System.Drawing;

namespace FOG.Interfaces
{
    /// <summary>
    /// An object, which represents an area on screen/paper with FIXED size
    /// </summary>
    public interface IFixedSizeArea
    {
        /// <summary>
        /// Gets the area, required by this object's contents.
        /// </summary>
        Size GetRequiredSize(ISimpleDrawer simpleDrawer);
    }
}
