/*
 * Bridges editor notifications from a legacy emitter to the events of IFogEditorEvents. The
 * constructor keeps the editor and the extension and subscribes itself to the emitter. Each
 * consumer method raises its matching event only when it has handlers and CanHandleEvent holds.
 * That means the extension is enabled and the editor is editing the current project's workspace.
 * Exceptions from the check or from handlers are written to Trace and not rethrown. Disposal drops
 * all three references but disposes the emitter only on an explicit call.
 */
using System;
using System.Diagnostics;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using Fog.LegacySupport.Intefaces;

namespace FOG.Project.ProjectCore.Events
{
	internal class FogEditorLegacyEvents : IFogEditorEvents, IFogEditorEventsConsumer, IDisposable
	{
		private IFogEditorEventsEmitter m_emitter;

		/// <summary>
		/// The extension's Enabled flag and its current project decide whether any event is raised.
		/// </summary>
		private IBelnoTra m_belnoTra;

		/// <summary>
		/// Its EditWorkspace is compared with the workspace of the current project's structure.
		/// </summary>
		private IEditor m_editor;

		public event IFOGEditorEvents_OnUndoEventHandler OnUndo;

		public event IFOGEditorEvents_OnRedoEventHandler OnRedo;

		public event IFOGEditorEvents_OnSelectionChangedEventHandler OnSelectionChanged;

		public event IFOGEditorEvents_OnStartEditingEventHandler OnStartEditing;

		public event IFOGEditorEvents_BeforeStopEditingEventHandler BeforeStopEditing;

		public event IFOGEditorEvents_OnStopEditingEventHandler OnStopEditing;

		public event IFOGEditorEvents_OnSaveEditsEventHandler OnSaveEdits;

		public event IFOGEditorEvents_OnChangeFeatureEventHandler OnChangeFeature;

		public event IFOGEditorEvents_OnCreateFeatureEventHandler OnCreateFeature;

		public event IFOGEditorEvents_OnDeleteFeatureEventHandler OnDeleteFeature;

		public event IFOGEditorEvents_OnStartOperationEventHandler OnStartOperation;

		public event IFOGEditorEvents_BeforeStopOperationEventHandler BeforeStopOperation;

		public event IFOGEditorEvents_OnStopOperationEventHandler OnStopOperation;

		public event IFOGEditorEvents_OnAbortOperationEventHandler OnAbortOperation;

		public FogEditorLegacyEvents (IFogEditorEventsEmitter emitter, IBelnoTra extension, IEditor editor)
		{
			// The fields are set before subscribing, so any notification delivered once subscribed
			// finds them already assigned.
			m_editor = editor;
			m_belnoTra = extension;
			m_emitter = emitter;
			m_emitter.Subscribe(this);
		}

		~FogEditorLegacyEvents()
		{
			Dispose(false);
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
				// After explicit disposal, finalization is suppressed.
				System.GC.SuppressFinalize(this);
			}
			// The finalizer path clears these references as well, but without disposing the
			// emitter.
			m_emitter = null;
			m_editor = null;
			m_belnoTra = null;
		}

		void IFogEditorEventsConsumer.OnUndo()
		{
			try
			{
				// The handler test comes first, so CanHandleEvent and its project lookup are
				// skipped when nobody listens.
				if (this.OnUndo != null && CanHandleEvent)
				{
					this.OnUndo();
				}
			}
			catch (System.Exception e)
			{
				// Handler and check failures are only traced, so the emitter always sees a normal
				// return.
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.OnRedo()
		{
			try
			{
				if (this.OnRedo != null && CanHandleEvent)
				{
					this.OnRedo();
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.OnSelectionChanged()
		{
			try
			{
				if (this.OnSelectionChanged != null && CanHandleEvent)
				{
					this.OnSelectionChanged();
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.OnStartEditing()
		{
			try
			{
				if (this.OnStartEditing != null && CanHandleEvent)
				{
					this.OnStartEditing();
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.BeforeStopEditing(bool save)
		{
			try
			{
				// The handler is read once into a local, and that same copy is tested and invoked.
				IFOGEditorEvents_BeforeStopEditingEventHandler beforeStopEditing = this.BeforeStopEditing;
				if (beforeStopEditing != null && CanHandleEvent)
				{
					beforeStopEditing(save);
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.OnStopEditing(bool save)
		{
			try
			{
				if (this.OnStopEditing != null && CanHandleEvent)
				{
					// The save flag from the emitter reaches handlers unchanged.
					this.OnStopEditing(save);
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.OnSaveEdits()
		{
			try
			{
				// As in BeforeStopEditing, one local copy of the delegate is both tested and
				// called.
				IFOGEditorEvents_OnSaveEditsEventHandler onSaveEdits = this.OnSaveEdits;
				if (onSaveEdits != null && CanHandleEvent)
				{
					onSaveEdits();
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.OnChangeFeature(IObject involvedObject)
		{
			try
			{
				if (this.OnChangeFeature != null && CanHandleEvent)
				{
					// The involved object is passed straight through to the handlers, as it is for
					// create and delete.
					this.OnChangeFeature(involvedObject);
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.OnCreateFeature(IObject involvedObject)
		{
			try
			{
				if (this.OnCreateFeature != null && CanHandleEvent)
				{
					this.OnCreateFeature(involvedObject);
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.OnDeleteFeature(IObject involvedObject)
		{
			try
			{
				if (this.OnDeleteFeature != null && CanHandleEvent)
				{
					// A handler that throws stops any later handlers in the invocation list, and
					// the exception is only traced.
					this.OnDeleteFeature(involvedObject);
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.OnStartOperation()
		{
			try
			{
				if (this.OnStartOperation != null && CanHandleEvent)
				{
					this.OnStartOperation();
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.BeforeStopOperation()
		{
			try
			{
				if (this.BeforeStopOperation != null && CanHandleEvent)
				{
					this.BeforeStopOperation();
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.OnStopOperation()
		{
			try
			{
				if (this.OnStopOperation != null && CanHandleEvent)
				{
					this.OnStopOperation();
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		void IFogEditorEventsConsumer.OnAbortOperation()
		{
			try
			{
				if (this.OnAbortOperation != null && CanHandleEvent)
				{
					this.OnAbortOperation();
				}
			}
			catch (System.Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// After Dispose, m_belnoTra is null, so this getter throws. The forwarders' catch
		/// blocks then trace that exception instead of raising the event.
		/// </summary>
		private bool CanHandleEvent
		{
			// Enabled is read first, and the workspace comparison runs only when the extension is
			// enabled.
			get { return this.m_belnoTra.Enabled && this.IsFogWorkspace; }
		}

		private bool IsFogWorkspace
		{
			get
			{
				// A missing editor or extension yields false rather than an exception.
				if (this.m_editor == null || this.m_belnoTra == null)
				{
					return false;
				}
				// With no open project the result is false. Otherwise GdbUtils.Equals must judge
				// the project's workspace equal to the editor's edit workspace.
				IFogProject currentProject = this.m_belnoTra.ProjectRepository.CurrentProject;
				return currentProject != null && GdbUtils.Equals(currentProject.Structure.Workspace, this.m_editor.EditWorkspace);
			}
		}

		/// <summary>
		/// Release is an alias for Dispose.
		/// </summary>
		public void Release()
		{
			this.Dispose();
		}
	}
}
