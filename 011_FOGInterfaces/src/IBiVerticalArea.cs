/*
 * Layout for an area with a from side and a to side: each side reports the width it needs and
 * takes its rectangle, both through the same drawer.
 */
using System.Drawing;

namespace FOG.Interfaces {
    public interface IBiVerticalArea
	{
		int GetRequiredFromWidth(ISimpleDrawer simpleDrawer);
		int GetRequiredToWidth(ISimpleDrawer simpleDrawer);

		void SetFromExtent(Rectangle newFromBoundary, ISimpleDrawer simpleDrawer);
		void SetToExtent(Rectangle newToBoundary, ISimpleDrawer simpleDrawer);
	}
}
