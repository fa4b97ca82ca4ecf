/*
 * A resizable graph area holding a view port list, where AddViewPort adds one under a name and an
 * optional recalculation.
 */
namespace FOG.Interfaces
{
    public interface IMultiViewPortGraphArea : IGraphArea, IResizableArea
    {
        IViewPort2DList ViewPorts { get; set; }

        void AddViewPort(IViewPort2D viewPort, string name, bool recalculateViewPort);
    }
}
