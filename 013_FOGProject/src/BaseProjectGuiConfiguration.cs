/*
 * Holds the project that a GUI configuration belongs to and exposes viewer and profile-drawing
 * hooks for subclasses. At this level the factory properties and ProfileElementsUpdater return
 * null, and TimeSeriesViewerControl returns whatever a subclass stored in m_tsViewerControl.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class BaseProjectGuiConfiguration : IFogProjectGuiConfiguration
    {
        protected readonly IFogProject m_currentProject;
        protected ITimeSerieViewerControl m_tsViewerControl;
 
        protected ILongitudinalProfileElementsUpdater m_profileElementsUpdater;

        public BaseProjectGuiConfiguration(IFogProject currentProject)
        {
            m_currentProject = currentProject;
        }

        /// <summary>
        /// A subclass that creates m_profileElementsUpdater calls this afterwards to hand it the
        /// project; called before the updater exists, it does nothing.
        /// </summary>
        protected void PostInitialize()
        {
            if (m_profileElementsUpdater != null)
                m_profileElementsUpdater.CurrentProject = m_currentProject;
        }
        
        public virtual ITimeSerieViewerControl TimeSeriesViewerControl
        {
            get { return m_tsViewerControl; }
        }

        public virtual IProfileDrawersFactory ProfileDrawersFactory
        {
            get { return null; }
        }

        public virtual IProfileDrawersFactory LayoutProfileDrawersFactory
        {
            get { return null; }
        }

        /// <summary>
        /// Returns null here rather than the field, so the updater is exposed only by subclasses
        /// that override this.
        /// </summary>
        public virtual ILongitudinalProfileElementsUpdater ProfileElementsUpdater
        {
            get { return null; }
        }
    }
}
