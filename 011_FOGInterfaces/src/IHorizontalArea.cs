/*
 * Reports the height it needs, measured with the given simple drawer.
 */
namespace FOG.Interfaces
{
    public interface IHorizontalArea
    {
        int GetRequiredHeight(ISimpleDrawer simpleDrawer);
    }
}
