/*
 * Dialog in which the user chooses which simulation result layers are shown. On load it
 * synchronizes the layer manager, groups the layers by category, and fills the grid with a bold,
 * read-only header row for each non-empty category, followed by one row per layer. Each row is
 * tied back to its layer through the name in the LayerName column. Header rows have an empty name,
 * so every handler skips them and the cell painter hides their check box. The show button copies
 * the check box values into the layer infos and then asks the manager to create the layers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ESRI.ArcGIS.Carto;
using System.Data;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Interfaces;
using ApplicationContext = FOG.Common.ApplicationContext;
using OperationAbortedException = FOG.Common.OperationAbortedException;

namespace FOG.Project
{
    internal sealed partial class FOGResultLayersManagerForm : StandardApplicationDialog
    {
        #region Construction and Initialization

        private FOGResultLayersManagerForm() 
            : base()
        {
            InitializeComponent();
            this.DialogHelpCode = FogHelpCodes.ResultLayersDialog;
        }
        public FOGResultLayersManagerForm(IFogProject project) 
            : this()
        {
            // The public constructor chains to the private one, so the designer controls and the
            // help code are set before the manager is stored.
            m_resultLayerManager = project.Structure.Simulation.ResultManager.ResultLayerManager;
        }

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if ( !e.Handled )
			{
				if ( e.KeyCode == Keys.Tab )
				{
                    // Tab is handled here, moving to the previous control when Shift is held and
                    // to the next control otherwise.
                    this.SelectNextControl(ActiveControl, !e.Shift, true, true, true);
				}
				else if ( e.KeyCode == Keys.Escape )
				{
					Close();
				}
				else if ( e.KeyCode == Keys.Enter )
				{
					// Enter selects the show button before clicking it, so its Click handler runs
					// as if the user had pressed it.
					buttonShowLayers.Select();
					buttonShowLayers.PerformClick();
				}
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// Clearing the reference makes any handler that runs after closing see null and do
			// nothing.
			m_resultLayerManager = null;
			if ( e.CloseReason == CloseReason.UserClosing )
			{
				ApplicationContext.Current.ActivateApplicationWindow();
			}
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_resultLayerManager != null)
            {
                // Runs before ResultLayers is read, so the grid is built from the synchronized
                // state.
                m_resultLayerManager.SynchronizeWithTOC();
                FogNamedListsDictionary<IFogResultLayerInfo> aggregations = new FogNamedListsDictionary<IFogResultLayerInfo>();
                foreach (IFogResultLayerInfo layerInfo in m_resultLayerManager.ResultLayers.Values)
                {
                    aggregations[layerInfo.FullName.LayerCategory].Add(layerInfo);
                }
                Font fnt = dataGrid.DefaultCellStyle.Font;
                // A bold copy of the grid's default font, used only for the category name in
                // header rows.
                Font fnt2 = new Font(fnt.FontFamily, fnt.Size, FontStyle.Bold, fnt.Unit, fnt.GdiCharSet);
                foreach (string aggregationName in aggregations.Names)
                {
                    if (!string.IsNullOrEmpty(aggregationName))
                    {
                        // A header row holds an empty layer name, an unchecked box and the
                        // category name in the description column; the empty name is what marks it
                        // as a header everywhere else.
                        DataGridViewRow row = dataGrid.Rows[dataGrid.Rows.Add(string.Empty, false, aggregationName)];
                        row.ReadOnly = true;
                        row.Cells[FullLayerName.Index].Style.Font = fnt2;

                        DataGridViewCheckBoxCell checkBoxCell = (DataGridViewCheckBoxCell)row.Cells[IsVisible.Index];
                        // All check box colours are set to the row background so that the cell
                        // shows no check box, even when selected.
                        checkBoxCell.Style.SelectionBackColor = checkBoxCell.Style.SelectionForeColor = checkBoxCell.Style.ForeColor = 
                            checkBoxCell.Style.BackColor = row.InheritedStyle.BackColor;
                    }
                    // Layers whose category is empty are still listed, just without a header row
                    // above them.
                    foreach (IFogResultLayerInfo value in aggregations[aggregationName])
                    {
                        dataGrid.Rows.Add(value.Name, value.IsVisible, value.FullName.Description);
                    }
                }
            }
        }

        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void buttonShowLayers_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_resultLayerManager == null)
                    return;
                // Header rows and rows whose name is no longer in ResultLayers are skipped.
                foreach (DataGridViewRow row in dataGrid.Rows)
                {
                    string layerName = row.Cells[LayerName.Index].Value as string;
                    if (!string.IsNullOrEmpty(layerName) && m_resultLayerManager.ResultLayers.ContainsKey(layerName))
                    {
                        // Convert.ToBoolean turns a null cell value into false.
                        m_resultLayerManager.ResultLayers[layerName].IsVisible = Convert.ToBoolean(row.Cells[IsVisible.Index].Value);
                    }
                }
                // Called only after every visibility flag has been copied, so it sees the complete
                // choice.
                m_resultLayerManager.CreateLayers();
            }
			catch ( OperationAbortedException )
			{
			}
            catch (Exception ex)
            {
                // An OperationAbortedException above ends the action silently; any other exception
                // is shown with its full text.
                CommonUtils.ShowErrorMessage(this, ex.ToString());
            }
        }

        #region Селекция

        /// <summary>
        /// Writes the value both to the grid cell and to the layer info, so the infos change right
        /// away, before the show button is pressed.
        /// </summary>
        private void MakeSelected(bool check)
        {
            if (m_resultLayerManager != null)
            {
                foreach (DataGridViewRow row in dataGrid.Rows)
                {
                    string layerName = row.Cells[LayerName.Index].Value as string;
                    if (!string.IsNullOrEmpty(layerName) && m_resultLayerManager.ResultLayers.ContainsKey(layerName))
                    {
                        row.Cells[IsVisible.Index].Value = m_resultLayerManager.ResultLayers[layerName].IsVisible = check;
                    }
                }
            }
        }

        /// <summary>
        /// The main part of the split button checks every layer; its menu offers deselect all and
        /// invert.
        /// </summary>
        private void btnSelectionManager_Click(object sender, EventArgs e)
        {
            MakeSelected(true);
        }

        private void menuItemDeselectAll_Click(object sender, EventArgs e)
        {
            MakeSelected(false);
        }

        private void menuItemInvertSelection_Click(object sender, EventArgs e)
        {
            if (m_resultLayerManager != null)
            {
                foreach (DataGridViewRow row in dataGrid.Rows)
                {
                    string layerName = row.Cells[LayerName.Index].Value as string;
                    if (!string.IsNullOrEmpty(layerName) && m_resultLayerManager.ResultLayers.ContainsKey(layerName))
                    {
                        bool check = (bool) row.Cells[IsVisible.Index].Value;
                        // Reads the current cell value and writes its negation to both the cell
                        // and the layer info.
                        row.Cells[IsVisible.Index].Value = m_resultLayerManager.ResultLayers[layerName].IsVisible = !check;
                    }
                }
            }
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IFOGResultLayerManager m_resultLayerManager;

        private void dataGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if(e.ColumnIndex == IsVisible.Index && e.RowIndex >= 0) // This cell is a checkbox in a non-header row
            {
                string layerName = dataGrid.Rows[e.RowIndex].Cells[LayerName.Index].Value as string;
                if (string.IsNullOrEmpty(layerName))
                {
                    // Only the background is painted and the event is marked handled, so header
                    // rows show no check box; selection state still selects the background colour.
                    e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) > 0);
                    e.Handled = true;
                    return;
                }
            }
            // Every other cell is left to the grid's default painting.
            e.Handled = false;
        }
    }
}
