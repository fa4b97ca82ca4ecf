/*
 * Shows the manager's result names in a grid with a button row. Every action button is built by
 * CreateButton, which turns any exception into an error message and then refreshes the grid, so
 * the rows follow the manager's state after each click, even a failed one. The grid strategy binds
 * four columns to result name properties over the manager's ResultNamesDataset and is filled on
 * load. Add imports a chosen file and loads it at once, Current and Delete act on the selected
 * row, and Reread asks the manager to update its list. The strategy is disposed with the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Results;

namespace FOG.Project.HystemExtran7.Results
{
    /// <summary>
    /// The results manager of HE7 projects: the project's result databases in a grid; a result
    /// database chosen by the user is added and made current, the chosen result is made current
    /// or deleted, and the list is read again from the project.
    /// </summary>
    internal sealed class He7ResultsManagerDialog : StandardApplicationDialog
    {
        /// <summary>
        /// The dialog calls into this manager for importing, switching, deleting and rereading
        /// results.
        /// </summary>
        private readonly He7ResultManager m_manager;
        /// <summary>
        /// Links the grid to the result names; it is disposed in Dispose.
        /// </summary>
        private readonly He7ResultNamesGridStrategy m_gridStrategy;

        public He7ResultsManagerDialog(He7ResultManager manager)
        {
            m_manager = manager;
            Text = FOG.Extension.Properties.Resources.RESULTS_MANAGER_COMMAND;
            ClientSize = new Size(720, 320);

            // The grid is read-only with single full-row selection, so SelectedResult sees at most
            // one item and all edits go through the buttons.
            var grid = new DataGridView
            {
                Name = "dgvResults",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            var colName = new DataGridViewTextBoxColumn { HeaderText = "Name" };
            var colCurrent = new DataGridViewCheckBoxColumn { HeaderText = "Current", FillWeight = 40 };
            var colImportDate = new DataGridViewTextBoxColumn { HeaderText = "Import date", FillWeight = 60 };
            var colResultFile = new DataGridViewTextBoxColumn { HeaderText = "Result file", FillWeight = 200 };
            // Columns are shown in the order they are added here, and each one is bound to a
            // property below.
            grid.Columns.AddRange(colName, colCurrent, colImportDate, colResultFile);

            m_gridStrategy = new He7ResultNamesGridStrategy { DataGrid = grid, ResultNamesDataset = manager.ResultNamesDataset };
            m_gridStrategy.BindToColumn(colName, item => item.Name, new FogSpecialObjectTableStringColumn());
            m_gridStrategy.BindToColumn(colCurrent, item => item.IsCurrent, new FogSpecialObjectTableBooleanColumn());
            m_gridStrategy.BindToColumn(colImportDate, item => item.ImportDate, new FogSpecialObjectTableDateTimeColumn());
            m_gridStrategy.BindToColumn(colResultFile, item => item.ResultFile, new FogSpecialObjectTableStringColumn());
            // Initialize runs only after all four bindings are in place.
            m_gridStrategy.Initialize();

            // Because the panel flows right to left, the first button added sits rightmost: Close
            // ends up on the right and Add on the left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(6) };
            var btnClose = new Button { Name = "btnClose", Text = "Close", DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(btnClose);
            buttons.Controls.Add(CreateButton("btnReread", Resources.REREAD_RESULTS, RereadResults));
            buttons.Controls.Add(CreateButton("btnDelete", "Delete", DeleteResult));
            buttons.Controls.Add(CreateButton("btnCurrent", "Current", MakeCurrent));
            buttons.Controls.Add(CreateButton("btnAdd", "Add...", AddResult));
            // Closing by Escape or by the Close button gives DialogResult.Cancel and runs no
            // action.
            CancelButton = btnClose;

            // The fill grid is added before the bottom panel so the panel docks first and the grid
            // takes only the remaining space.
            Controls.Add(grid);
            Controls.Add(buttons);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The grid is filled once here, after base loading; later refreshes come from the
            // button handlers.
            m_gridStrategy.UpdateValues();
        }

        private Button CreateButton(string name, string text, Action action)
        {
            var button = new Button { Name = name, Text = text, AutoSize = true };
            // The handler refreshes the grid whether or not the action threw, so a partly applied
            // change is still shown.
            button.Click += (sender, e) =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    this.ShowUnknownErrorMessage(ex);
                }
                m_gridStrategy.UpdateValues();
            };
            return button;
        }

        /// <summary>
        /// The chosen result database is imported and becomes the current result; the import's
        /// summary is shown unless it needs no message.
        /// </summary>
        private void AddResult()
        {
            // The file dialog suggests the .idbr result database extension, and cancelling it ends
            // the action without importing.
            var opener = new FogFileOpener { DefaultExtension = ".idbr", FileTypeName = Resources.HE_RESULT };
            if (!opener.OpenFile(this))
            {
                return;
            }

            IResultsImportOperationSummary summary;
            try
            {
                // Asking for immediate loading makes the imported result load right away, as this
                // method's summary says.
                summary = m_manager.ImportResult(opener.FilePath, new ResultImportOptions { LoadResultsImmediately = true });
            }
            catch (Exception ex)
            {
                // The exception text is appended to the fixed message, and no summary is shown
                // afterwards.
                this.ShowErrorMessage(Resources.CANT_LOAD_RESULT_FILE + Environment.NewLine + ex.Message);
                return;
            }
            // A summary is shown only when it requires a message, with a warning icon when the
            // import was not successful.
            if (!summary.IsNoMessageRequired)
            {
                this.ShowMessage(summary.MessageToPublish, Resources.MESSAGE_IMPORT_RESULT, MessageBoxButtons.OK,
                                 summary.IsSuccessful ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            }
        }

        private void MakeCurrent()
        {
            IHe7ResultName selected = SelectedResult();
            if (selected != null)
            {
                // Setting Current on the manager is what switches the result; the grid then shows
                // the new flag after the refresh.
                m_manager.Current = selected;
            }
        }

        /// <summary>
        /// The chosen result is deleted once the user agrees; a current one is unloaded first.
        /// </summary>
        private void DeleteResult()
        {
            IHe7ResultName selected = SelectedResult();
            if (selected != null && CommonUtils.ShowYesNoQuestion(this, Resources.DO_YOU_WANT_TO_REMOVE_RESULT) == DialogResult.Yes)
            {
                // Nothing is deleted unless the user answers Yes to the question.
                m_manager.Delete(selected);
            }
        }

        /// <summary>
        /// The list and the current result are read again from the project.
        /// </summary>
        private void RereadResults()
        {
            m_manager.UpdateResultsList();
        }

        /// <summary>
        /// The result of the chosen row; null, with a message, when no row is chosen.
        /// </summary>
        private IHe7ResultName SelectedResult()
        {
            // FirstOrDefault gives null when no row is selected, and the grid never allows more
            // than one.
            IHe7ResultName selected = m_gridStrategy.SelectedItems.FirstOrDefault();
            if (selected == null)
            {
                this.ShowInfoMessage(Resources.NO_RESULT_SELECTED);
            }
            return selected;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The grid strategy is disposed only on an explicit dispose, before the base form
                // releases its controls.
                m_gridStrategy.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
