/*
 * Adapts a legacy active-view event emitter to the FogActiveViewEvents base. The constructor
 * subscribes this object to the emitter. The emitter then calls the explicit consumer methods, and
 * each one forwards to the matching On method of the base. ChangeDocument travels the other way
 * and is handed to the emitter.
 */
using System;
using FOG.Common.ArcGisSystem.Events;
using FOG.Interfaces;
using ESRI.ArcGIS.Carto;
using Fog.LegacySupport.Intefaces;

namespace FOG.Project.ProjectCore.Events
{
	internal class FogActiveViewLegacyEvents : FogActiveViewEvents, IFogActiveViewEvents, IFogActiveViewEventsConsumer, IDisposable
	{
		private IFogActiveViewEventsEmitter m_emitter;

		public FogActiveViewLegacyEvents (IFogActiveViewEventsEmitter emitter)
		{
			m_emitter = emitter;
			// Subscribing in the constructor means events may arrive as soon as construction
			// completes.
			m_emitter.Subscribe(this);
		}

		~FogActiveViewLegacyEvents()
		{
			Dispose(false);
		}

		public void Release()
		{
			Dispose();
		}

		void IFogActiveViewEvents.ChangeDocument(ESRI.ArcGIS.Framework.IDocument document)
		{
			// Document changes are pushed to the emitter, not raised locally.
			m_emitter.ChangeDocument(document);
		}

		public void Dispose()
		{
			Dispose(true);
		}

		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_emitter != null)
				{
					m_emitter.Dispose();
				}
				// Once the emitter has been disposed explicitly, finalization is no longer needed.
				System.GC.SuppressFinalize(this);
			}
			// Runs on both paths. When called from the finalizer, the emitter is only dropped and
			// not disposed.
			m_emitter = null;
		}

		void IFogActiveViewEventsConsumer.AfterDraw(ESRI.ArcGIS.Display.IDisplay display, esriViewDrawPhase phase)
		{
			OnAfterDraw(display, phase);
		}

		void IFogActiveViewEventsConsumer.ViewRefreshed(IActiveView view, esriViewDrawPhase phase, object data, ESRI.ArcGIS.Geometry.IEnvelope envelope)
		{
			OnViewRefreshed(view, phase, data, envelope);
		}

		void IFogActiveViewEventsConsumer.FocusMapChanged()
		{
			OnFocusMapChanged();
		}

		void IFogActiveViewEventsConsumer.SelectionChanged()
		{
			OnActiveViewSelectionChanged();
		}
	}
}
