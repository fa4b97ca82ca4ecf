/*
 * Creates the event sources for object classes, the editor, documents and active views. Each
 * Create method asks the legacy extension's factory for an emitter and wraps it in the matching
 * adapter. The constructor finds that extension in the application by class ID and keeps its event
 * factory. It throws InvalidOperationException if the extension is absent, does not implement
 * IFogLegacyExtension, or supplies no factory, so the Create methods can rely on a non-null
 * factory.
 */
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using Fog.LegacySupport.Intefaces;

namespace FOG.Project.ProjectCore.Events
{
	public class FogLegacyContextEventFactory : IFogContextEventFactory
	{
		private IFogLegacyContextEventFactory m_legacyEventEmitterFactory;

		public FogLegacyContextEventFactory (IApplication application)
		{
			this.Initialize(application);
		}

		private void Initialize(IApplication application)
		{
			// This class ID is the one passed to FindExtensionByCLSID to locate the extension.
			UID obj = new UIDClass
			{
				Value = ("{F3B0AF79-94A3-46CA-A738-905BA0815382}")
			};
			IExtension extension = application.FindExtensionByCLSID(obj);
			if (extension == null)
			{
				throw new System.InvalidOperationException("No legacy extension is found");
			}
			if (!(extension is IFogLegacyExtension))
			{
				throw new System.InvalidOperationException("Legacy extension must implement IFogLegacyExtension");
			}
			// The factory is read once here and reused for every emitter created later.
			this.m_legacyEventEmitterFactory = ((IFogLegacyExtension)extension).EventFactory;
			if (this.m_legacyEventEmitterFactory == null)
			{
				throw new System.InvalidOperationException("Legacy extension does not provide not null event factory");
			}
		}

		public IFogObjectClassEvents CreateObjectClassEventsEmitter (IObjectClass objectClass)
		{
			return new FogObjectClassLegacyEvents(this.m_legacyEventEmitterFactory.CreateObjectClassEventsEmitter(objectClass));
		}

		public IFogEditorEvents CreateEditorEventsEmitter (IEditor editor, IBelnoTra extension)
		{
			// The editor adapter also receives the editor and the extension, which it uses to
			// decide whether events are raised.
			return new FogEditorLegacyEvents(this.m_legacyEventEmitterFactory.CreateEditorEventsEmitter(editor), extension, editor);
		}

		public IFogDocumentEvents CreateDocumentEventsEmitter (IDocument document)
		{
			return new FogDocumentLegacyEvents(this.m_legacyEventEmitterFactory.CreateDocumentEventsEmitter(document));
		}

		public IFogActiveViewEvents CreateActiveViewEventsEmitter (IDocument document)
		{
			return new FogActiveViewLegacyEvents(this.m_legacyEventEmitterFactory.CreateActiveViewEventsEmitter(document));
		}
	}
}
