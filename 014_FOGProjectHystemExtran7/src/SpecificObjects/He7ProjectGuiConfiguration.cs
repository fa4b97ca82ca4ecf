/*
 * Project GUI configuration that supplies its own profile elements updater and both profile drawer
 * factories in place of the base defaults. Each configuration creates its two factories once, and
 * the overriding properties return those same instances.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Profile;
using FOG.Project.SpecificObjects;
using FOG.Project.HystemExtran7.SpecificObjects.TimeSeries;

namespace FOG.Project.HystemExtran7.SpecificObjects
{
    internal class He7ProjectGuiConfiguration : BaseProjectGuiConfiguration
    {
        private readonly He7ProfileDrawerFactory m_drawerFactory = new He7ProfileDrawerFactory();
        private readonly He7LayoutProfileDrawerFactory m_layoutDrawerFactory = new He7LayoutProfileDrawerFactory();

        public He7ProjectGuiConfiguration(IFogProject currentProject) :
            base(currentProject)
        {
            // The updater goes into the inherited field that ProfileElementsUpdater returns, and
            // it is set before PostInitialize is called.
            m_profileElementsUpdater = new He7LongitudinalProfileElementsUpdater();
            PostInitialize();
        }

        public override ILongitudinalProfileElementsUpdater ProfileElementsUpdater
        {
            get { return m_profileElementsUpdater; }
        }
        
        public override IProfileDrawersFactory ProfileDrawersFactory
        {
            get { return m_drawerFactory; }
        }
        
        public override IProfileDrawersFactory LayoutProfileDrawersFactory
        {
            get { return m_layoutDrawerFactory; }
        }

        /// <summary>
        /// No time series viewer is supplied; callers get null.
        /// </summary>
        public override ITimeSerieViewerControl TimeSeriesViewerControl
        {
            get { return null; }
        }
    }
}
