using System;

namespace FOG.GraphControls
{
    /// <summary>
    /// Глушит события на время операции: пока не освобожден хотя бы один токен SilenceEvents, события не разрешены.
    /// </summary>
    public sealed class EventSilencer
    {
        private int m_silenceCount;

        public bool AreEventsAllowed
        {
            get { return m_silenceCount == 0; }
        }

        public IDisposable SilenceEvents()
        {
            m_silenceCount++;
            return new SilenceToken(this);
        }

        private sealed class SilenceToken : IDisposable
        {
            private EventSilencer m_owner;

            public SilenceToken(EventSilencer owner)
            {
                m_owner = owner;
            }

            public void Dispose()
            {
                if (m_owner == null)
                    return;
                m_owner.m_silenceCount--;
                m_owner = null;
            }
        }
    }
}
