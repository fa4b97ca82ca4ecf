using FOG.Interfaces.Settings;


namespace FOG.Interfaces
{
    /// <summary>
    /// The common functionality for both table area parts
    /// </summary>
    public interface IProfileTableAreaDrawer : IProfileAreaDrawer
    {
        /// <summary>
        /// Height the table part needs, measured with the drawer.
        /// </summary>
        int GetRequiredHeight(ISimpleDrawer simpleDrawer);
    }
}
