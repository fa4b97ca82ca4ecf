using System;

namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// Listens to the host's editor and hands each event to the one subscribed consumer; disposing
    /// detaches it from the editor.
    /// </summary>
    public interface IFogEditorEventsEmitter : IDisposable
    {
        void Subscribe(IFogEditorEventsConsumer consumer);
    }
}
