/*
 * A resizable area linked to a parent area and a list of child areas. It has flags for resize and
 * redraw, a read-only flag for whether a child needs a redraw, and it draws through an
 * ISimpleDrawer.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IGraphArea : IResizableArea
    {
        bool IsNeedResize { get; set; }
        bool IsNeedRedraw { get; set; }

        bool IsChildNeedRedraw { get; }

        void CheckIfChildrenNeedRedraw();

        List<IGraphArea> ChildAreas { get; }

        IGraphArea ParentArea { get; set; }

        void Draw(ISimpleDrawer simpleDrawer);
    }
}
