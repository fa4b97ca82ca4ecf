using System;
using FOG.Interfaces;

namespace FOG.Common.ArcGisSystem.Events
{
    /// <summary>
    /// Holds the factory that makes the emitters of the host's events (documents, views, editor,
    /// object classes); the extension sets it at start-up.
    /// </summary>
    public sealed class FogContextEventFactoryProvider
    {
        private static readonly FogContextEventFactoryProvider s_default = new FogContextEventFactoryProvider();
        private IFogContextEventFactory m_eventsFactory;

        public static FogContextEventFactoryProvider Default
        {
            get { return s_default; }
        }

        public void InitializeEmitterFactory(IFogContextEventFactory eventsFactory)
        {
            if (eventsFactory == null)
            {
                throw new ArgumentNullException("eventsFactory");
            }
            m_eventsFactory = eventsFactory;
        }

        /// <summary>
        /// The factory set; throws before one is set.
        /// </summary>
        public IFogContextEventFactory EventsFactory
        {
            get
            {
                if (m_eventsFactory == null)
                {
                    throw new InvalidOperationException("The events factory has not been initialized.");
                }
                return m_eventsFactory;
            }
        }
    }
}
