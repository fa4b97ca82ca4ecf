/*
 * Menu tree leaf with a null ID and no children, marking a separator.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public sealed class FOGMenuSeparatorItem : FOGMenuItem
    {
        public FOGMenuSeparatorItem(IFOGMenuParentItem parentItem) : base(null, parentItem, null)
        {
        }
    }
}
