/*
 * Supplies the default drawers and layout for a longitudinal profile, creating a new base instance
 * on each call. Every method is virtual, so a derived factory can replace single parts while
 * keeping the rest.
 */
using FOG.Interfaces;

namespace FOG.GraphControls.Drawers
{
    public class StandardLongitudinalProfileDrawerFactory : IProfileDrawersFactory
    {
        #region IProfileDrawersFactory implementation

        public virtual IProfileDrawAreaDrawer CreateProfileDrawAreaDrawer()
        {
            return new BaseProfileDrawAreaDrawer();
        }

        public virtual IProfileLegendAreaDrawer CreateProfileLegendAreaDrawer()
        {
            return new BaseProfileLegendAreaDrawer();
        }

        /// <summary>
        /// The layout must still be given its work area through Initialize before it calculates
        /// subarea sizes.
        /// </summary>
        public virtual IProfileWorkAreaLayout CreateProfileWorkAreaLayout()
        {
            return new BaseProfileWorkAreaLayout();
        }

        public virtual IProfileTableBodyAreaDrawer CreateProfileTableBodyAreaDrawer()
        {
            return new BaseProfileTableBodyAreaDrawer();
        }

        public virtual IProfileTableLegendAreaDrawer CreateProfileTableLegendAreaDrawer()
        {
            return new BaseProfileTableLegendAreaDrawer();
        }

        #endregion
    }
}
