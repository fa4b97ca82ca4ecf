/*
 * Do-nothing drawers and layout that stand in for an area's real ones, each exposed through a
 * single shared Instance. They hold no state, so the same instance can serve every area. They
 * report that they cannot draw and need no width or height, so layout gives their areas no room.
 */
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// Drawers of an area before a drawers factory is given: they draw nothing and need no room.
    /// </summary>
    internal sealed class NullProfileDrawAreaDrawer : IProfileDrawAreaDrawer
    {
        /// <summary>
        /// Stateless, so one shared instance serves every area.
        /// </summary>
        public static readonly NullProfileDrawAreaDrawer Instance = new NullProfileDrawAreaDrawer();

        public void Initialize(IProfileDrawArea parentArea, IGraphicSettingsFactory graphicsSettingFactory) { }
        public void DrawDirect(ISimpleDrawer simpleDrawer) { }
        /// <summary>
        /// False, so any caller that checks this skips drawing altogether.
        /// </summary>
        public bool CanDrawArea() { return false; }
    }

    internal sealed class NullProfileLegendAreaDrawer : IProfileLegendAreaDrawer
    {
        public static readonly NullProfileLegendAreaDrawer Instance = new NullProfileLegendAreaDrawer();

        public void Initialize(IProfileLegendArea parentArea, IGraphicSettingsFactory graphicsSettingFactory) { }
        /// <summary>
        /// Zero height, so the legend strip gets no room.
        /// </summary>
        public int GetRequiredHeight(ISimpleDrawer simpleDrawer) { return 0; }
        public void DrawDirect(ISimpleDrawer simpleDrawer) { }
        public bool CanDrawArea() { return false; }
    }

    internal sealed class NullProfileTableBodyAreaDrawer : IProfileTableBodyAreaDrawer
    {
        public static readonly NullProfileTableBodyAreaDrawer Instance = new NullProfileTableBodyAreaDrawer();

        public void Initialize(IProfileTableBodyArea parentArea) { }
        public int GetRequiredHeight(ISimpleDrawer simpleDrawer) { return 0; }
        public void DrawDirect(ISimpleDrawer simpleDrawer) { }
        public bool CanDrawArea() { return false; }
    }

    internal sealed class NullProfileTableLegendAreaDrawer : IProfileTableLegendAreaDrawer
    {
        public static readonly NullProfileTableLegendAreaDrawer Instance = new NullProfileTableLegendAreaDrawer();

        public void Initialize(IProfileTableLegendArea parentArea) { }
        /// <summary>
        /// Zero width and height, so the table legend takes no space beside the body.
        /// </summary>
        public int GetRequiredWidth(ISimpleDrawer simpleDrawer) { return 0; }
        public int GetRequiredHeight(ISimpleDrawer simpleDrawer) { return 0; }
        public void DrawDirect(ISimpleDrawer simpleDrawer) { }
        public bool CanDrawArea() { return false; }
    }

    internal sealed class NullProfileWorkAreaLayout : IProfileWorkAreaLayout
    {
        public static readonly NullProfileWorkAreaLayout Instance = new NullProfileWorkAreaLayout();

        public void Initialize(IProfileWorkArea parentArea) { }
        /// <summary>
        /// Leaves every subarea's layout as it already is.
        /// </summary>
        public void UpdateSubareaLayouts(ISimpleDrawer simpleDrawer) { }
    }
}
