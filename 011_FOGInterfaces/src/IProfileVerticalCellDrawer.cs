/*
 * A cell drawer with a flag for drawing text before the cell start.
 */
namespace FOG.Interfaces
{
    public interface IProfileVerticalCellDrawer : IProfileCellDrawer
    {
        bool DrawTextBeforeCellStart { get; set; }
    }
}
