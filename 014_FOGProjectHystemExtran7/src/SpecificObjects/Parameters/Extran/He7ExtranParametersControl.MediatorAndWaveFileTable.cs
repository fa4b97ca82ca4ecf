/*
 * Holds two nested helpers of the Extran parameters control. The mediator reacts to list events:
 * when the current item changes it revalidates and then disables or refreshes the dependent
 * checkboxes, when a property changes it revalidates, and when an item is added it proposes a
 * results file name. The wave-file strategy drives the wave-file grid, whose source list is the
 * current ExtranWave's WaveFiles. It lets a wave or result file be picked through a dialog opened
 * from the combobox column, remembers the last chosen path per user, and marks the wave modified
 * when the list changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.DataGrid;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal partial class He7ExtranParametersControl : FogParameterControl, IFogParameterControlHelpCode,
        IFogStructureAware
    {
        private class He7ExtranControlMediator : FogParametersListToControlMediator<IHe7Extran>
        {
            private readonly He7ExtranParametersControl m_parent;

            public He7ExtranControlMediator(He7ExtranParametersControl parent)
            {
                m_parent = parent;
            }
            /// <summary>
            /// The base handling runs before validation, so the control checks the newly current
            /// item. With no current item both checkboxes are disabled; otherwise both are
            /// refreshed from that item.
            /// </summary>
            protected override void OnItemChanged(object sender, EventArgs e)
            {
                base.OnItemChanged(sender, e);
                m_parent.ValidateControl();
                if (CurrentItem == null)
                {
                    m_parent.chkParallelHystemCalculation.Enabled = false;
                    m_parent.chkNoWaveOutput.Enabled = false;
                }
                else
                {
                    m_parent.UpdateCombinedSimulationButtonAndParallelHystemSimulationCheckbox(CurrentItem);
                    m_parent.UpdateNoWaveOutputCheckbox(CurrentItem);
                }
            }

            protected override void OnItemPropertyChanged(object sender, EventArgs e)
            {
                base.OnItemPropertyChanged(sender, e);
                m_parent.ValidateControl();
            }

            protected override void OnItemAdded(object sender, EventArgs e)
            {
                string projectName = Path.GetFileName(m_parent.Structure.Project.ProjectPath);
                // Builds the default name from the last segment of the project path and the new
                // item's name. For example, a project path ending in "Basin" with item "Run1"
                // gives "Basin-Run1_EXT.idbr". The text box is then reported as changed from code.
                m_parent.txtResultsFile.Text = projectName + "-" + m_parent.m_mediator.CurrentItem.Name + "_EXT.idbr";
                m_parent.OnControlUpdatedFromCode(m_parent.txtResultsFile);
            }
        }

        /// <summary>
        /// Grid strategy for the wave files of the current Extran wave. Rows are edited as copies,
        /// and the file column is a combobox that also accepts typed text.
        /// </summary>
        private class WaveFileTableStartegy : ListDataGridViewStrategy<IHe7WaveFile>
        {
            private const string WAVE_FILE_EXTENSION = ".wel";

            private readonly TextEditableDataGridViewComboboxColumnStrategy<string> m_waveFileColumnStrategy;
            private readonly He7ExtranParametersControl m_parent;

            public WaveFileTableStartegy(He7ExtranParametersControl parent)
            {
                m_parent = parent;
                m_waveFileColumnStrategy = new TextEditableDataGridViewComboboxColumnStrategy<string>
                {
                    GridColumn = WaveFileColumn,
                };
                m_waveFileColumnStrategy.ComboboxDropDownOpened += WaveFileColumnStrategy_ComboboxDropDownOpened;
            }

            /// <summary>
            /// Opens a file dialog when the combobox drops down. The dialog starts at the current
            /// cell's path, but a remembered last path for "WaveFile" replaces it when one exists.
            /// </summary>
            private void WaveFileColumnStrategy_ComboboxDropDownOpened(object sender, EventArgs e)
            {
                string lastUsedPath = m_parent.Structure.Project.ConfigurationManager.CurrentUser.RecentPaths.LastUsedPath("WaveFile");
                var openFileDialog = new FogFileOpener
                {
                    FilePath = DataGrid.CurrentCell.Value as string,
                    DefaultExtension = WAVE_FILE_EXTENSION,
                    FileTypeName = Resources.WAVE_FILE,
                    AllowNotExistingFiles = true,
                };
                if (!string.IsNullOrEmpty(lastUsedPath))
                {
                    openFileDialog.FilePath = lastUsedPath;
                }
                // Adds an extra filter for result files (.idbr) beside the default wave-file
                // extension.
                var resultFileFilter = new FileDialogFilter { Name = Resources.HE_RESULT + "(*.idbr)" };
                resultFileFilter.AddExtension(".idbr");
                openFileDialog.AddFilter(resultFileFilter);

                // If a file is chosen, its path becomes the combobox text and the edit is
                // committed at once, so the grid's list receives it. The path is then stored as
                // the last used path and the user settings are saved. If the dialog is cancelled,
                // nothing changes.
                bool fileSelected = openFileDialog.OpenFile(DataGrid);
                if (fileSelected)
                {
                    m_waveFileColumnStrategy.SelectNewText((ComboBox)sender, openFileDialog.FilePath);
                    DataGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    m_parent.Structure.Project.ConfigurationManager.CurrentUser.RecentPaths.SetLastPath("WaveFile",
                        openFileDialog.FilePath);
                    m_parent.Structure.Project.ConfigurationManager.CurrentUser.SaveSettings();
                }
            }

            private DataGridViewComboBoxColumn WaveFileColumn => m_parent.colWaveFile;

            public IHe7ExtranWave ExtranWave { get; set; }

            /// <summary>
            /// With no ExtranWave set, each read returns a new empty list that is not tied to any
            /// row.
            /// </summary>
            protected override IList<IHe7WaveFile> OriginalValuesList =>
                ExtranWave == null ? new List<IHe7WaveFile>() : ExtranWave.WaveFiles;

            protected override void OnBeforeDataSourceUpdated()
            {
                UpdateWaveColumnWithValues();
            }

            /// <summary>
            /// Fills the combobox column's choices from the file paths already in the visible list.
            /// This runs before each data-source update, so existing values can be selected.
            /// </summary>
            private void UpdateWaveColumnWithValues()
            {
                m_waveFileColumnStrategy.UpdateListWithExistingItems(VisualValuesList,
                    waveFile => waveFile.FilePath);
            }

            /// <summary>
            /// Marks the owning wave as modified after any list change; this is skipped when no
            /// wave is attached.
            /// </summary>
            protected override void OnListChanged()
            {
                base.OnListChanged();
                if (ExtranWave != null)
                {
                    ExtranWave.SetModified();
                }
            }

            /// <summary>
            /// Columns are not generated automatically, so the grid relies on its declared columns
            /// such as colWaveFile. The two handlers let typed paths be accepted and let the
            /// combobox editing control be prepared.
            /// </summary>
            public override void Initialize()
            {
                DataGrid.AutoGenerateColumns = false;
                DataGrid.EditingControlShowing += DataGrid_EditingControlShowing;
                DataGrid.CellValidating += DataGrid_CellValidating;
            }

            /// <summary>
            /// A typed value that is not yet among the column's items is added to them. Without
            /// this, the combobox cell would reject the free text as an invalid value.
            /// </summary>
            private void DataGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
            {
                if ((e.ColumnIndex == WaveFileColumn.DisplayIndex)
                    && (!WaveFileColumn.Items.Contains(e.FormattedValue)))
                {
                    WaveFileColumn.Items.Add(e.FormattedValue);
                }
            }

            private void DataGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
            {
                // The row index is read before the try block so that a failure while preparing the
                // combobox appears as that row's error text instead of propagating.
                int rowIndex = DataGrid.CurrentCell.RowIndex;
                try
                {
                    var combo = e.Control as DataGridViewComboBoxEditingControl;
                    if (combo != null)
                    {
                        m_waveFileColumnStrategy.UpdateOpeningComboboxControl(combo);
                    }
                }
                catch (Exception exception)
                {
                    DataGrid.Rows[rowIndex].ErrorText = exception.Message;
                }
            }

            /// <summary>
            /// A copy carries only the file path.
            /// </summary>
            protected override IHe7WaveFile CreateCopy(IHe7WaveFile item)
            {
                return new He7WaveFile(item.FilePath);
            }
        }
    }
}
