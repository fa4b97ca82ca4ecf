/*
 * Hands out the four legacy event emitters behind their interfaces, so callers never depend on the
 * internal emitter classes. Each method builds a new emitter for the given object class, editor or
 * document on every call. Nothing is cached or shared between the emitters it returns.
 */
using Fog.LegacySupport.Events;
using Fog.LegacySupport.Intefaces;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using Fog.LegacySupport.Updater;

namespace Fog.LegacySupport
{
    public class FogContextEventFactory : IFogLegacyContextEventFactory
    {
        #region IFogLegacyContextEventFactory Members

        public IFogObjectClassEventsEmitter CreateObjectClassEventsEmitter(IObjectClass objectClass)
        {
            return new FogObjectClassEventsEmitter(objectClass);
        }

        public IFogEditorEventsEmitter CreateEditorEventsEmitter(IEditor editor)
        {
            return new FogEditorEventsEmitter(editor);
        }

        public IFogDocumentEventsEmitter CreateDocumentEventsEmitter(IDocument document)
        {
            return new FogContextDocumentEventsEmitter(document);
        }

        public IFogActiveViewEventsEmitter CreateActiveViewEventsEmitter(IDocument document)
        {
            // Takes the document rather than a view; the emitter reads the active view from that
            // document itself.
            return new FogContextActiveViewEventsEmitter(document);
        }

        #endregion
    }
}
