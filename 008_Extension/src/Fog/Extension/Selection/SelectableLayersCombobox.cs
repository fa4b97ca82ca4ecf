/*
 * Implements a combobox listing the names of the project's selectable layer cases. IsEnabled also
 * refreshes the list: it rebuilds the items whenever the project supplies a different container,
 * and empties them when disabled. A user change of the selected entry writes the index back to the
 * project's container. After demo mode validation it then activates the default selection tool,
 * unless a rectangle or polygon selection tool is already active.
 */
using System;
using System.Windows.Forms;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project;

namespace Fog.Extension.Selection
{
    /// <summary>
	/// Represents a combox that provides a list of all selectable layer-sets
	/// </summary>
	public abstract class SelectableLayersCombobox : FogMxCombobox
	{
		#region Fields

		/// <summary>
		/// Holds the container last loaded into the combobox, so IsEnabled can tell whether the
		/// items need rebuilding.
		/// </summary>
		private IFogNamedListsContainer<string> m_selectableLayerCases;

		#endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectableLayersCombobox"/> class.
        /// </summary>
        protected SelectableLayersCombobox()
		{
			BitmapName = "Fog.Extension.Base.res.Control_ComboBox.bmp";
			ResetCaptionMessageTooltip();
			CommandName = "Base_SelectableLayersCombobox";
		}

		public override void ResetCaptionMessageTooltip()
		{
            SetCaptionMessageTooltip(
                (ProjectTypes)(-1),
                FOG.Extension.Properties.Resources.SELECTABLE_LAYERS_COMBOBOX
            );
		}

		protected override bool IsEnabled()
		{
            if (!base.IsEnabled())
            {
                // Clearing the cache as well as the items makes the list rebuild as soon as the
                // control is enabled again.
                m_combobox.Items.Clear();
                m_selectableLayerCases = null;
                return false;
            }

			var layers = CurrentProject?.Structure?.SelectableLayerCases;
			
			if (layers == null)
			{
                m_combobox.Items.Clear();
                m_selectableLayerCases = null;
				return false;
			}
			
			// The comparison is by reference. A container replaced by a new object triggers a
			// rebuild; the same object with changed contents does not.
			if (m_selectableLayerCases == null || m_selectableLayerCases != layers)
			{
				m_selectableLayerCases = layers;

				m_combobox.Items.Clear();
				// Suspends redrawing while the items are added one by one.
				m_combobox.BeginUpdate();
				foreach (var item in m_selectableLayerCases)
				{
					// Items are added in enumeration order, so a combobox index matches the
					// container's CurrentIndex.
					m_combobox.Items.Add(item.Key);
				}
				m_combobox.EndUpdate();

				m_combobox.AutoAdjustControl(true, true, true);
			}

			return true;
		}

		protected override void OnSelectedIndexChanged(object sender, EventArgs e)
		{
            // The index is written back before the base handler runs, so the project holds the new
            // case first.
            if (m_combobox != null && CurrentProject?.Structure?.SelectableLayerCases != null)
                CurrentProject.Structure.SelectableLayerCases.CurrentIndex = m_combobox.SelectedIndex;

			base.OnSelectedIndexChanged(sender, e);

			// Skips the tool switch for changes made by code rather than by the user.
			if (!m_combobox.IsInternalChange)
			{
				if (Context.CurrentTool != null)
				{
                    //SelectionTools change the MapSelection-behavior
                    if (Context.CurrentTool.Command is RectSelectionTool || Context.CurrentTool.Command is PolygonSelectionTool)
                    {
                        // do not change the dominate tool
                        return;
                    }
				}
				
				// Any exception from the demo mode check or from tool activation is discarded; the
				// index change written above still stands.
				DemoModeUsage demoModeUsage = GetDemoModeUsage();

                try
                {
                    ValidateDemoMode(demoModeUsage);

                    ActivateDefaultSelectionTool();
                }
				catch
				{
				}
			}
		}

		/// <summary>
		/// Subclasses decide which selection tool a user change of the layer case activates.
		/// </summary>
		protected abstract void ActivateDefaultSelectionTool();
	}
}
