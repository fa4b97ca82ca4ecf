namespace FOG.Interfaces
{
    /// <summary>
    /// Functionallty for internal ProfileWrokArea.
    /// </summary>
    /// <remarks>
    /// Defines the layout of the subareas of the work area
    /// </remarks>
    public interface IProfileWorkAreaLayout
    {
        /// <summary>
        /// Initialize binds the layout to its work area; UpdateSubareaLayouts then lays the
        /// subareas out.
        /// </summary>
        void Initialize(IProfileWorkArea parentArea);

        void UpdateSubareaLayouts(ISimpleDrawer simpleDrawer);
    }
}
