/*
 * Factory creating event emitters for an object class, for an editor together with its extension,
 * and for a document's document and active-view events.
 */
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
	public interface IFogContextEventFactory
	{
		IFogObjectClassEvents CreateObjectClassEventsEmitter(IObjectClass objectClass);
		IFogEditorEvents CreateEditorEventsEmitter(IEditor editor, IBelnoTra extension);
		IFogDocumentEvents CreateDocumentEventsEmitter(IDocument document);
		IFogActiveViewEvents CreateActiveViewEventsEmitter(IDocument document);
	}
}
