/*
 * A table area drawer for the table legend that reports a required width beside the inherited
 * required height.
 */
namespace FOG.Interfaces
{
    public interface IProfileTableLegendAreaDrawer : IProfileTableAreaDrawer, IProfileAreaDrawer
    {
        void Initialize(IProfileTableLegendArea parentArea);
        int GetRequiredWidth(ISimpleDrawer simpleDrawer);
    }
}
