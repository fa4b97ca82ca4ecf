/*
 * Two drawer factories for longitudinal profiles, each built on the standard factory. The screen
 * factory replaces only the draw area drawer. The layout factory uses the same He7 draw area
 * drawer and also replaces the legend, work area layout, table body and table legend with layout
 * versions.
 */
using FOG.GraphControls.Drawers;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects
{
    internal sealed class He7ProfileDrawerFactory : StandardLongitudinalProfileDrawerFactory
    {
        public override IProfileDrawAreaDrawer CreateProfileDrawAreaDrawer()
        {
            return new He7ProfileDrawAreaDrawer();
        }

    }

    /// <summary>
    /// Drawers not overridden here come from the standard factory.
    /// </summary>
    internal sealed class He7LayoutProfileDrawerFactory : StandardLongitudinalProfileDrawerFactory
    {
        public override IProfileLegendAreaDrawer CreateProfileLegendAreaDrawer()
        {
            return new LayoutProfileLegendAreaDrawer();
        }

        public override IProfileWorkAreaLayout CreateProfileWorkAreaLayout()
        {
            return new LayoutProfileWorkAreaLayout();
        }

        public override IProfileTableBodyAreaDrawer CreateProfileTableBodyAreaDrawer()
        {
            return new LayoutProfileTableBodyAreaDrawer();
        }

        public override IProfileTableLegendAreaDrawer CreateProfileTableLegendAreaDrawer()
        {
            return new LayoutProfileTableLegendAreaDrawer();
        }

        public override IProfileDrawAreaDrawer CreateProfileDrawAreaDrawer()
        {
            return new He7ProfileDrawAreaDrawer();
        }
    }
}
