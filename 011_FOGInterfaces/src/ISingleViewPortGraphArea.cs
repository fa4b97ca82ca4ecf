/*
 * A resizable graph area drawn through one settable IViewPort2D.
 */
namespace FOG.Interfaces
{
    public interface ISingleViewPortGraphArea : IGraphArea, IResizableArea
    {
        IViewPort2D ViewPort { get; set; }
    }
}
