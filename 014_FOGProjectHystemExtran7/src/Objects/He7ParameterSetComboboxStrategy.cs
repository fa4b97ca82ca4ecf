/*
 * Opens the parameter set editor from a button and refills a combobox of parameter sets whenever
 * those sets are modified. Initialize hooks the button click. Each click replaces the modification
 * subscription through a weak event handler and opens the manager filtered to the combobox's
 * current value. Dispose unhooks both.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.Structure;
using FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7.Objects
{
	public sealed class He7ParameterSetComboboxStrategy : IDisposable
	{
		/// <summary>
		/// Weak wrapper around the ParametersModified subscription, so the parameter sets do not
		/// keep this object alive.
		/// </summary>
		private WeakEventHandler m_parameterSetUpdateEventWrapper;

		/// <summary>
		/// The finalizer only clears references. Event unhooking happens only on an explicit
		/// Dispose.
		/// </summary>
		~He7ParameterSetComboboxStrategy()
		{
			Dispose(false);
		}

		public Button EditorButton { get; set; }
		public FOGTableFieldControl ContentCombobox { get; set; }
		public IFogProject Project { get; set; }
		public IWin32Window OwnerWindow { get; set; }
		public string ParameterElementName { get; set; }

		/// <summary>
		/// Must be called after EditorButton is set; a null button leaves clicks unhandled.
		/// </summary>
		public void Initialize()
		{
			if (EditorButton != null)
			{
				EditorButton.Click += EditorButtonClick;
			}
		}

		private void EditorButtonClick(object sender, EventArgs e)
		{
			try
			{
				if (Project == null)
				{
					return;
				}
				GC.Collect();
				IHe7ParameterSetManager parameterSetManager = ((IHe7Structure) Project.Structure).ParameterSetManager;
				// The old subscription is removed before a new one is registered, so repeated
				// clicks do not stack handlers.
				m_parameterSetUpdateEventWrapper?.Deregister();
				m_parameterSetUpdateEventWrapper = WeakEventHandler.Register(parameterSetManager.ParameterSets,
						(parameters, handler) => parameters.ParametersModified += handler,
						(parameters, handler) => parameters.ParametersModified -= handler,
						this,
						(me, s, args) => me.ParameterSets_ParametersModified(s, args));
				// When the combobox has a selection, its id goes into the filter so the editor
				// opens on that item. Otherwise only the element name is passed.
				object currentId = ContentCombobox.SelectedValue;
				parameterSetManager.Show(OwnerWindow,
						currentId != null
								? new FogItemEditorFilter {ElementName = ParameterElementName, Id = currentId.ToString()}
								: new FogItemEditorFilter {ElementName = ParameterElementName});
			}
			catch (Exception exception)
			{
				CommonUtils.ShowErrorMessage(OwnerWindow, exception.ToString());
			}
		}

		private void ParameterSets_ParametersModified(object sender, EventArgs e)
		{
			try
			{
				ContentCombobox.FillValues();
			}
			catch (Exception ex)
			{
				CommonUtils.ShowErrorMessage(OwnerWindow, ex.ToString());
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}

		private void Dispose(bool disposing)
		{
			// Unhooking and SuppressFinalize happen only on an explicit Dispose; both paths clear
			// the references.
			if (disposing)
			{
				if (EditorButton != null)
				{
					EditorButton.Click -= EditorButtonClick;
				}
				m_parameterSetUpdateEventWrapper?.Deregister();
				GC.SuppressFinalize(this);
			}
			m_parameterSetUpdateEventWrapper = null;
			EditorButton = null;
		}
	}
}
