/*
 * Shows the validation results that did not pass in a grid and lets the user decide, for warnings
 * only, whether each one is kept. Initialize fills the rows and tags each one with its result
 * object. The Keep All and Keep None buttons only flip the editable check boxes. Changes reach the
 * result objects only when OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
    internal partial class FOGValidationsVisualizingDialog : StandardApplicationDialog
    {
        public FOGValidationsVisualizingDialog()
        {
            InitializeComponent();
            DialogHelpCode = FogHelpCodes.Unknown;
        }

        #region public

        /// <summary>
        /// Initializes the GridView with the validation results that are not valid
        /// </summary>
        public void Initialize(IList<IFogValidationResult> validationResults)
        {
            // Clearing first means a repeated Initialize call replaces the rows instead of
            // appending to them.
            dvResults.Rows.Clear();
            foreach (IFogValidationResult item in validationResults)
            {
                // Valid results get no row, so ValidationCount later reports only the problems
                // shown.
                if (FOGValidationResult.IsValidResult(item))
                {
                    continue;
                }

                DataGridViewRow newRow = new DataGridViewRow();
                // The cells follow the grid's column order, so SetValues fills caption, message
                // and check box in that order.
                newRow.CreateCells(this.dvResults);
                newRow.SetValues(item.Caption, item.Message,
                    item.Validated);
                // Only Warning results can be toggled. Every other type shows its Validated value
                // locked.
                newRow.Cells[this.ApplyNewValueColumn.Index].ReadOnly =
                    !item.ValidationResultType.Equals(FogValidationResultTypes.Warning);
                newRow.Cells[this.MessageColumn.Index].Style.WrapMode = DataGridViewTriState.True;

                //Attach tag
                newRow.Tag = item;

                dvResults.Rows.Add(newRow);
            }
            this.dvResults.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
        }

        /// <summary>
        /// The amount of validation messages in this box
        /// </summary>
        public int ValidationCount
        {
            // This is the number of non-valid results passed to Initialize; zero means there is
            // nothing to show.
            get { return (dvResults.Rows.Count); }
        }


        #endregion


        #region Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dvResults.Rows)
            {
                // The Tag set in Initialize links each row back to its result, and Validated is
                // written here only.
                IFogValidationResult item = row.Tag as IFogValidationResult;
                if (item != null)
                {
                    item.Validated = (bool)row.Cells[this.ApplyNewValueColumn.Index].Value;
                }
            }

            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnKeepAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dvResults.Rows)
            {
                // Read-only cells are skipped, so bulk changes affect warning rows only.
                if (!row.Cells[this.ApplyNewValueColumn.Index].ReadOnly)
                {
                    row.Cells[this.ApplyNewValueColumn.Index].Value = true;
                }
            }
        }

        private void btnKeepNone_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dvResults.Rows)
            {
                if (!row.Cells[this.ApplyNewValueColumn.Index].ReadOnly)
                {
                    row.Cells[this.ApplyNewValueColumn.Index].Value = false;
                }
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        #endregion
    }
}
