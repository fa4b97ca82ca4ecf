/*
 * An area that reports the width it needs for a given drawer.
 */
namespace FOG.Interfaces
{
    public interface IVerticalArea
    {
        int GetRequiredWidth(ISimpleDrawer simpleDrawer);
    }
}
