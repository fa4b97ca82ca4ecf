/*
 * Owns the lifetime of a modeless manual-assignment dialog. CreateAssignDialog builds a fresh
 * source collection and dialog, copying the current click handlers into it.
 * CurrentAssignmentStrategy and UpdateAllWarnings dereference the dialog directly, so they need a
 * prior CreateAssignDialog. CloseDialog always nulls the field, which makes
 * IsDialogRequiresCreation report true again.
 */
using System;
using System.Windows.Forms;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual.Model;
using FOG.Project.Catchment.Assignment.Manual.Ui;

namespace FOG.Project.Catchment.Assignment.Manual
{
	public class ResilientManualAssignmentDialogStrategy
	{
		FogManualAssignmentDialog m_dialog;

		public IFogManualAssignmentConfiguration AssignmentConfiguration { get; set; }
		public FOG.Common.ApplicationContext Context { get; set; }

		public MethodInvoker AssignClick { get; set; }
		public MethodInvoker ClearClick { get; set; }
		public MethodInvoker CancelClick { get; set; }
		public Action<IManualAssignmentComponent> NodeClick { get; set; }

		public IManualAssignmentSourceComponentCollection AssignmentSources { get; private set; }

		public void CreateAssignDialog()
		{
			// The old source collection is cleared before it is replaced, but any earlier dialog
			// is not closed here.
			if (AssignmentSources != null)
			{
				AssignmentSources.Clear();
			}

			AssignmentSources = new ManualAssignmentSourceComponentCollection();

			// The handlers are delegate references copied at this moment, so changing AssignClick
			// and the others later does not reach this dialog.
			m_dialog = new FogManualAssignmentDialog(AssignmentSources)
			{
				Assignments = AssignmentConfiguration.AreaAssignmentGroups,
				AssignClick = AssignClick,
				CancelClick = CancelClick,
				ClearClick = ClearClick,
				NodeClick = NodeClick
			};
		}

		public bool IsDialogRequiresCreation
		{
			get { return m_dialog == null || m_dialog.IsDisposed || m_dialog.Disposing; }
		}

		public IFogManualAssignmentStrategy CurrentAssignmentStrategy
		{
			get { return m_dialog.CurrentAssignmentStrategy; }
		}

		public IWin32Window Hwnd
		{
			get
			{
				if (m_dialog != null && !m_dialog.IsDisposed && m_dialog.IsHandleCreated)
				{
					return m_dialog;
				}

				// Falls back to the application window when the dialog has no live handle.
				return Context.ApplicationWnd;
			}
		}

		public void ShowFormIfHidden()
		{
			// Does nothing when there is no usable dialog. A hidden dialog is shown owned by the
			// application window, and a visible one is brought to the front.
			if (m_dialog != null && !m_dialog.IsDisposed && !m_dialog.Disposing)
			{
				if (!m_dialog.Visible)
				{
					m_dialog.Show(Context.ApplicationWnd);
				}
				else
				{
					m_dialog.Activate();
				}
			}
		}

		public void CloseDialog()
		{
			// Close and Dispose run only on a live dialog that has a handle.
			if (m_dialog != null && !m_dialog.IsDisposed && !m_dialog.Disposing
				&& m_dialog.IsHandleCreated)
			{
				m_dialog.Close();
				m_dialog.Dispose();
			}

			m_dialog = null;
		}

		public void UpdateAllWarnings()
		{
			m_dialog.UpdateAllWarnings();
		}
	}
}
