using System;
using FOG.Interfaces;

namespace FOG.Project.ProjectCore
{
    /// <summary>
    /// Holds the factory of the context event emitters (editor, document, active view, object
    /// classes) that the extension chose at start-up: its own events or the legacy ones.
    /// </summary>
    public sealed class FogContextEventFactoryProvider
    {
        private static readonly FogContextEventFactoryProvider m_default = new FogContextEventFactoryProvider();

        private IFogContextEventFactory m_eventsFactory;

        private FogContextEventFactoryProvider() { }

        public static FogContextEventFactoryProvider Default
        {
            get { return m_default; }
        }

        /// <summary>
        /// The factory set by <see cref="InitializeEmitterFactory"/>; asking before that fails.
        /// </summary>
        public IFogContextEventFactory EventsFactory
        {
            get
            {
                if (m_eventsFactory == null)
                {
                    throw new InvalidOperationException("The context event factory is not initialized.");
                }
                return m_eventsFactory;
            }
        }

        public void InitializeEmitterFactory(IFogContextEventFactory eventsFactory)
        {
            if (eventsFactory == null)
            {
                throw new ArgumentNullException("eventsFactory");
            }
            m_eventsFactory = eventsFactory;
        }
    }
}
