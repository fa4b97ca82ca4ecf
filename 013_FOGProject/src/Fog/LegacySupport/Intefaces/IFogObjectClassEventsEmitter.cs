using System;

namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// Listens to one object class and hands each event to the subscribed consumer; disposing
    /// detaches it.
    /// </summary>
    public interface IFogObjectClassEventsEmitter : IDisposable
    {
        void Subscribe(IFogObjectClassEventsConsumer consumer);
    }
}
