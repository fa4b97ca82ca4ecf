using System;
using ESRI.ArcGIS.Framework;

namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// Listens to the active view of a document and hands each event to the subscribed consumer;
    /// disposing detaches it.
    /// </summary>
    public interface IFogActiveViewEventsEmitter : IDisposable
    {
        void Subscribe(IFogActiveViewEventsConsumer consumer);

        /// <summary>
        /// Moves the listening to the view of another document.
        /// </summary>
        void ChangeDocument(IDocument document);
    }
}
