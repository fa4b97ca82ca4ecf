using System;

namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// Listens to a document and hands each event to the subscribed consumer; disposing detaches it.
    /// </summary>
    public interface IFogDocumentEventsEmitter : IDisposable
    {
        void Subscribe(IFogDocumentEventsConsumer consumer);
    }
}
