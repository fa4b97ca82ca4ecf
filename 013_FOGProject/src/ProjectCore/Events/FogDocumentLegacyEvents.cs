/*
 * Adapts a legacy document event emitter to the FogDocumentEvents base. The constructor subscribes
 * this object. Each explicit consumer method forwards a new, open, close, before-close,
 * active-view or save notification to the base's On method. Release, Dispose and the finalizer
 * clear the emitter, and only the explicit calls dispose it.
 */
using System;
using FOG.Common.ArcGisSystem.Events;
using FOG.Interfaces;
using Fog.LegacySupport.Intefaces;

namespace FOG.Project.ProjectCore.Events
{
	internal class FogDocumentLegacyEvents : FogDocumentEvents, IFogDocumentEvents, IFogDocumentEventsConsumer, IDisposable
	{
		private IFogDocumentEventsEmitter m_emitter;

		public FogDocumentLegacyEvents (IFogDocumentEventsEmitter emitter)
		{
			m_emitter = emitter;
			m_emitter.Subscribe(this);
		}

		~FogDocumentLegacyEvents()
		{
			Dispose(false);
		}

		public void Release()
		{
			Dispose();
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
				// Explicit disposal has already released the emitter, so the finalizer is
				// suppressed.
				System.GC.SuppressFinalize(this);
			}
			m_emitter = null;
		}

		void IFogDocumentEventsConsumer.NewDocument()
		{
			OnNewDocument();
		}

		void IFogDocumentEventsConsumer.OpenDocument()
		{
			OnOpenDocument();
		}

		void IFogDocumentEventsConsumer.CloseDocument()
		{
			OnCloseDocument();
		}

		bool IFogDocumentEventsConsumer.BeforeCloseDocument()
		{
			// The base's answer for before-close is passed back to the emitter.
			return OnBeforeCloseDocument();
		}

		void IFogDocumentEventsConsumer.ActiveViewChanged()
		{
			OnActiveViewChanged();
		}

		void IFogDocumentEventsConsumer.SaveDocument()
		{
			OnSaveDocument();
		}
	}
}
