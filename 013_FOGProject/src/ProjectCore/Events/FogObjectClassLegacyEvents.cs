/*
 * Relays create, change and delete notifications for an object class from a legacy emitter to this
 * object's OnCreate, OnChange and OnDelete events. The constructor subscribes it to the emitter.
 * Unlike the editor adapter it has no enablement or workspace check, so an event is raised
 * whenever it has handlers. Handler exceptions are traced and swallowed.
 */
using System;
using System.Diagnostics;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using Fog.LegacySupport.Intefaces;

namespace FOG.Project.ProjectCore.Events
{
	internal class FogObjectClassLegacyEvents : IFogObjectClassEvents, IFogObjectClassEventsConsumer, IDisposable
	{
		private IFogObjectClassEventsEmitter m_emitter;

		public event IFOGObjectClassEvents_OnChangeEventHandler OnChange;

		public event IFOGObjectClassEvents_OnCreateEventHandler OnCreate;

		public event IFOGObjectClassEvents_OnDeleteEventHandler OnDelete;

		public FogObjectClassLegacyEvents (IFogObjectClassEventsEmitter emitter)
		{
			m_emitter = emitter;
			m_emitter.Subscribe(this);
		}

		~FogObjectClassLegacyEvents()
		{
			Dispose(false);
		}

		void IFogObjectClassEventsConsumer.OnChange(IObject objectInvolved)
		{
			try
			{
				if (this.OnChange != null)
				{
					// The involved object goes unchanged to every handler, and a throwing handler
					// stops the handlers after it in the list.
					this.OnChange(objectInvolved);
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogObjectClassEventsConsumer.OnCreate(IObject objectInvolved)
		{
			try
			{
				if (this.OnCreate != null)
				{
					this.OnCreate(objectInvolved);
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogObjectClassEventsConsumer.OnDelete(IObject objectInvolved)
		{
			try
			{
				if (this.OnDelete != null)
				{
					this.OnDelete(objectInvolved);
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Release is an alias for Dispose.
		/// </summary>
		public void Release()
		{
			Dispose();
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Explicit disposal also disposes the emitter and suppresses finalization, while the
		/// finalizer only drops the reference.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_emitter != null)
				{
					m_emitter.Dispose();
				}
				System.GC.SuppressFinalize(this);
			}
			m_emitter = null;
		}
	}
}
