using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;

namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// Creates the emitters that listen to the host's objects.
    /// </summary>
    public interface IFogLegacyContextEventFactory
    {
        IFogObjectClassEventsEmitter CreateObjectClassEventsEmitter(IObjectClass objectClass);

        IFogEditorEventsEmitter CreateEditorEventsEmitter(IEditor editor);

        IFogDocumentEventsEmitter CreateDocumentEventsEmitter(IDocument document);

        IFogActiveViewEventsEmitter CreateActiveViewEventsEmitter(IDocument document);
    }
}
