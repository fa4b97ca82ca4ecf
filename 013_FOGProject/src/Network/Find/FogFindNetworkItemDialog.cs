/*
 * Shows a resizable tool window where the user picks a search strategy, types an ID and lists the
 * matching rows, then selects, deselects, zooms to or edits the chosen rows in ArcMap. The
 * strategies are bound to the combo box in OnLoad. Find asks the chosen strategy for
 * case-sensitive or case-insensitive matches and binds the result array to a multi-select list.
 * Toolbar buttons, keyboard shortcuts and double-click pass the selected IDs to that same
 * strategy, together with one shared ApplicationContext. The dialog subscribes to project changes
 * in its constructor, closes itself on a change, and unsubscribes in OnFormClosed.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;

#endregion

namespace FOG.Project.Network.Find
{
    public class FogFindNetworkItemDialog : StandardApplicationDialog
    {
        /// <summary>
        /// Set to null in OnFormClosed after the project-change handler is removed, so it is not
        /// usable once the dialog has closed.
        /// </summary>
        private IBelnoTra m_extension;
        /// <summary>
        /// Created once from the extension's Application. It is passed to every strategy call and
        /// reactivates the application window when the dialog closes.
        /// </summary>
        private readonly FOG.Common.ApplicationContext m_appContext;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox m_cbItemToSearchFor;
        private System.Windows.Forms.TextBox m_txtID;
        private System.Windows.Forms.Button m_btnFind;
        private System.Windows.Forms.ListBox m_lstResult;
        private System.Windows.Forms.ToolStrip toolStripControls;
        private System.Windows.Forms.ToolStripButton m_tsbSelect;
        private System.Windows.Forms.ToolStripButton m_tsbDeselect;
        private System.Windows.Forms.ToolStripButton m_tsbZoomTo;
        private System.Windows.Forms.CheckBox m_chkMatchCase;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel pnlToolbarHolder;
        private System.Windows.Forms.ToolStripButton m_tsb_ObjectDialog;
        
        public FogFindNetworkItemDialog(IBelnoTra extension, BindingList<FogSearchStrategy> searchStrategies)
        {
            m_extension = extension;
            SearchStrategies = searchStrategies;
            InitializeComponent();
            // A project switch closes the dialog (see the handler below), so results found in one
            // project are not acted on in another.
            m_extension.ProjectRepository.OnCurrentProjectChanged +=
                ProjectRepository_OnCurrentProjectChanged;

            Text = FOG.Common.Properties.Resources.CAPTION_FIND_STRUCTURE_DIALOG;
            m_appContext = new FOG.Common.ApplicationContext(m_extension.Application);

            DialogHelpCode = FogHelpCodes.FindPipeManholeDialog;
        }

        #region Properties
        
        /// <summary>
        /// Returns null when the combo box has no selection or the selected item is not a
        /// FogSearchStrategy.
        /// </summary>
        private FogSearchStrategy SelectedSearchStrategy
        {
            get
            {
                return m_cbItemToSearchFor.SelectedItem as FogSearchStrategy;
            }
        }

        /// <summary>
        /// Lazy: the query re-reads the list's selection each time it is enumerated, so callers
        /// take a ToArray snapshot. The Cast throws if a selected item does not implement
        /// IFogRowName.
        /// </summary>
        private IEnumerable<string> SelectedIds
        {
            get
            {
                return m_lstResult.SelectedItems.Cast<IFogRowName>().Select(name => name.ID);
            }
        }

        /// <summary>
        /// Bound to the combo box only in OnLoad. Items added to this BindingList later still show,
        /// but assigning a new list after load does not rebind the combo box.
        /// </summary>
        public BindingList<FogSearchStrategy> SearchStrategies
        {
            get;
            set;
        }

        #endregion

        #region Methods

        private void ProjectRepository_OnCurrentProjectChanged()
        {
            Close();
        }


        /// <summary>
        /// Empty input shows an error but still reaches the status update, which then reports the
        /// count of the list already shown.
        /// </summary>
        private void m_btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_txtID.TextLength == 0)
                {
                    CommonUtils.ShowErrorMessage(this, FOG.Common.Properties.Resources.ERROR_TYPE_ANY_ID);
                }
                else
                {
                    // Turns the buttons off before rebinding so they stay off when nothing
                    // matches. When there are results, selecting index 0 raises
                    // SelectedIndexChanged, which turns them back on. Example: with 3 matches, the
                    // first is selected, Select, Deselect and Zoom are enabled, the object-dialog
                    // button is enabled, and the status shows the count 3.
                    SetToolstripButtonEnabledState(false);
                    var items = m_chkMatchCase.Checked
                                    ? SelectedSearchStrategy.FindMatchingCase(m_txtID.Text)
                                    : SelectedSearchStrategy.FindIgnoringCase(m_txtID.Text);

                    m_lstResult.DataSource = items;
                    m_lstResult.DisplayMember = "ID";
                    if (items.Length != 0)
                    {
                        m_lstResult.SelectedIndex = 0;
                    }
                }

                lblStatus.Text = m_lstResult.Items.Count == 0 ? FOG.Common.Properties.Resources.NO_FEATURES_FOUND : string.Format(FOG.Common.Properties.Resources.N_FEATURES_FOUND_TEMPLATE, m_lstResult.Items.Count);
            }
            catch (FogValidationException ex)
            {
                // Validation failures from a strategy are shown as warnings; any other exception
                // falls through to the generic error message. The other action handlers follow the
                // same pattern.
                CommonUtils.ShowWarningMessage(this, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        private void m_tsbSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // The combination method is read at click time, so the current ArcMap selection
                // setting decides whether the IDs replace, add to or otherwise combine with the
                // existing selection.
                var combinationMethod = ((IMxApplication)m_extension.Application).SelectionEnvironment.CombinationMethod;
                SelectedSearchStrategy.SelectFeatures(m_appContext, SelectedIds.ToArray(), combinationMethod);
            }
            catch (FogValidationException ex)
            {
                CommonUtils.ShowWarningMessage(this, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        private void m_tsbDeselect_Click(object sender, EventArgs e)
        {
            try
            {
                SelectedSearchStrategy.DeselectFeatures(m_appContext, SelectedIds.ToArray());
            }
            catch (FogValidationException ex)
            {
                CommonUtils.ShowWarningMessage(this, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        private void m_tsbZoomTo_Click(object sender, EventArgs e)
        {
            try
            {
                SelectedSearchStrategy.ZoomToFeatures(m_appContext, SelectedIds.ToArray());
            }
            catch (FogValidationException ex)
            {
                CommonUtils.ShowWarningMessage(this, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        private void m_tsb_ObjectDialog_Click(object sender, EventArgs e)
        {
            // Opening an editor needs exactly one row; with two or more selected, nothing happens.
            if (m_lstResult.SelectedItems.Count != 1)
            {
                return;
            }

            var item = m_lstResult.SelectedItems[0] as IFogRowName;

            // Selected must exist
            if (item != null)
            {
                // Opens the project's editor for the row's element type, using the element's
                // internal name and the row's OID.
                m_extension.ProjectRepository.CurrentProject.Structure.Editors.Show(this, item.Element.InternalName, item.OID);
            }
        }

        private void m_lstResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetToolstripButtonEnabledState(m_lstResult.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Select, Deselect and Zoom need at least one selected row; the object dialog needs
        /// exactly one. Example: with 2 rows selected and true passed in, the first three are
        /// enabled and the object dialog stays disabled.
        /// </summary>
        private void SetToolstripButtonEnabledState(bool enabled)
        {
            m_tsbSelect.Enabled = m_tsbDeselect.Enabled = m_tsbZoomTo.Enabled = enabled;
            m_tsb_ObjectDialog.Enabled = enabled && m_lstResult.SelectedItems.Count == 1;
        }

        private void m_txtID_TextChanged(object sender, EventArgs e)
        {
            m_btnFind.Enabled = m_txtID.TextLength > 0;
        }

        /// <summary>
        /// Enter runs the search. Handled is set so later handlers ignore the key.
        /// </summary>
        private void m_txtID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                m_btnFind.PerformClick();
            }
        }

        private void m_lstResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            // KeyData must equal Ctrl+S exactly, so Ctrl+Shift+S does not match. Enter is tested
            // by KeyCode, so it matches with any modifier.
            if (e.KeyData == (Keys.Control | Keys.S) || e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                m_tsbSelect.PerformClick();
                return;
            }

            if (e.KeyData == (Keys.Control | Keys.U) || e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                m_tsbDeselect.PerformClick();
                return;
            }

            if (e.KeyData == (Keys.Control | Keys.Z) || e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                m_tsbZoomTo.PerformClick();
                return;
            }

            if (e.KeyData == (Keys.Control | Keys.A))
            {
                e.Handled = true;

                // BeginUpdate/EndUpdate group the per-item SetSelected calls into one repaint. The
                // button state follows the resulting selection through SelectedIndexChanged.
                m_lstResult.BeginUpdate();
                for (var i = 0; i < m_lstResult.Items.Count; i++)
                {
                    m_lstResult.SetSelected(i, true);
                }
                m_lstResult.EndUpdate();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton and already carries DialogResult.Cancel;
            // Close is called explicitly as well.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Binding happens here rather than in the constructor, so a strategy list assigned
            // after construction but before the form loads is still used.
            m_cbItemToSearchFor.DataSource = SearchStrategies;
            m_cbItemToSearchFor.DisplayMember = "Name";
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Puts focus in the ID box on every activation so the user can type straight away.
            m_txtID.Focus();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            if (m_extension != null)
            {
                m_extension.ProjectRepository.OnCurrentProjectChanged -=
                    ProjectRepository_OnCurrentProjectChanged;
            }

            m_extension = null;
            // Returns focus to the application window after the dialog closes; m_appContext is
            // still valid here even though m_extension was cleared.
            m_appContext.ActivateApplicationWindow();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Handled)
            {
                return;
            }

            // Escape routes through the Cancel button so closing goes through the same
            // DialogResult and Close path.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                btnCancel.PerformClick();
            }
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_PARENTNOTIFY = 0x0210;

            if (m.Msg == WM_PARENTNOTIFY)
            {
                // 513 is WM_LBUTTONDOWN. The branch runs only when the dialog is not the
                // foreground window. LParam packs the click position as low and high words, which
                // the Point(int) constructor splits into x and y.
                if (m.WParam.ToInt32() == 513 && Handle.ToInt32() != CommonUtils.GetForegroundWindow().ToInt32())
                {
                    // Activate the dialog when a toolstrip item is clicked while another window is in the foreground.
                    var relativePoint = toolStripControls.PointToClient(PointToScreen(new Point(m.LParam.ToInt32())));
                    // Activates the dialog only when the click lands on a toolstrip item; clicks
                    // elsewhere are left to normal handling.
                    if (toolStripControls.GetItemAt(relativePoint) != null)
                    {
                        Activate();
                    }
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// One ID snapshot feeds both calls: the map zooms first, then the features are selected
        /// using the current combination method.
        /// </summary>
        private void m_lstResult_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                var combinationMethod = ((IMxApplication)m_extension.Application).SelectionEnvironment.CombinationMethod;
                var selection = SelectedIds.ToArray();

                SelectedSearchStrategy.ZoomToFeatures(m_appContext, selection);
                SelectedSearchStrategy.SelectFeatures(m_appContext, selection, combinationMethod);
            }
            catch (FogValidationException ex)
            {
                CommonUtils.ShowWarningMessage(this, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        #endregion

        #region Non-Public Methods
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout whose texts, sizes and images come from the form's resources.
        /// MultiExtended lets the user select several rows with Shift and Ctrl, which SelectedIds
        /// and the Ctrl+A shortcut rely on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FogFindNetworkItemDialog));
            m_cbItemToSearchFor = new System.Windows.Forms.ComboBox();
            m_txtID = new System.Windows.Forms.TextBox();
            m_btnFind = new System.Windows.Forms.Button();
            m_lstResult = new System.Windows.Forms.ListBox();
            toolStripControls = new System.Windows.Forms.ToolStrip();
            m_tsbSelect = new System.Windows.Forms.ToolStripButton();
            m_tsbDeselect = new System.Windows.Forms.ToolStripButton();
            m_tsbZoomTo = new System.Windows.Forms.ToolStripButton();
            m_tsb_ObjectDialog = new System.Windows.Forms.ToolStripButton();
            m_chkMatchCase = new System.Windows.Forms.CheckBox();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            btnCancel = new System.Windows.Forms.Button();
            btnHelp = new System.Windows.Forms.Button();
            pnlToolbarHolder = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label m_lblResult = new System.Windows.Forms.Label();
            toolStripControls.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // lblItemToSearchFor
            // 
            resources.ApplyResources(label3, "lblItemToSearchFor");
            label3.Name = "lblItemToSearchFor";
            // 
            // lblID
            // 
            resources.ApplyResources(label2, "lblID");
            label2.Name = "lblID";
            // 
            // m_lblResult
            // 
            resources.ApplyResources(m_lblResult, "m_lblResult");
            m_lblResult.Name = "m_lblResult";
            // 
            // m_cbItemToSearchFor
            // 
            resources.ApplyResources(m_cbItemToSearchFor, "m_cbItemToSearchFor");
            m_cbItemToSearchFor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            m_cbItemToSearchFor.FormattingEnabled = true;
            m_cbItemToSearchFor.Name = "m_cbItemToSearchFor";
            // 
            // m_txtID
            // 
            resources.ApplyResources(m_txtID, "m_txtID");
            m_txtID.Name = "m_txtID";
            m_txtID.TextChanged += new System.EventHandler(m_txtID_TextChanged);
            m_txtID.KeyDown += new System.Windows.Forms.KeyEventHandler(m_txtID_KeyDown);
            // 
            // m_btnFind
            // 
            resources.ApplyResources(m_btnFind, "m_btnFind");
            m_btnFind.Name = "m_btnFind";
            m_btnFind.UseVisualStyleBackColor = true;
            m_btnFind.Click += new System.EventHandler(m_btnFind_Click);
            // 
            // m_lstResult
            // 
            resources.ApplyResources(m_lstResult, "m_lstResult");
            m_lstResult.FormattingEnabled = true;
            m_lstResult.Name = "m_lstResult";
            m_lstResult.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            m_lstResult.Sorted = true;
            m_lstResult.SelectedIndexChanged += new System.EventHandler(m_lstResult_SelectedIndexChanged);
            m_lstResult.DoubleClick += new System.EventHandler(m_lstResult_DoubleClick);
            m_lstResult.KeyDown += new System.Windows.Forms.KeyEventHandler(m_lstResult_KeyDown);
            // 
            // toolStripControls
            // 
            resources.ApplyResources(toolStripControls, "toolStripControls");
            toolStripControls.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStripControls.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { m_tsbSelect, m_tsbDeselect, m_tsbZoomTo, m_tsb_ObjectDialog });
            toolStripControls.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            toolStripControls.Name = "toolStripControls";
            toolStripControls.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // m_tsbSelect
            // 
            m_tsbSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(m_tsbSelect, "m_tsbSelect");
            m_tsbSelect.Name = "m_tsbSelect";
            m_tsbSelect.Click += new System.EventHandler(m_tsbSelect_Click);
            // 
            // m_tsbDeselect
            // 
            m_tsbDeselect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(m_tsbDeselect, "m_tsbDeselect");
            m_tsbDeselect.Name = "m_tsbDeselect";
            m_tsbDeselect.Click += new System.EventHandler(m_tsbDeselect_Click);
            // 
            // m_tsbZoomTo
            // 
            m_tsbZoomTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(m_tsbZoomTo, "m_tsbZoomTo");
            m_tsbZoomTo.Name = "m_tsbZoomTo";
            m_tsbZoomTo.Click += new System.EventHandler(m_tsbZoomTo_Click);
            // 
            // m_tsb_ObjectDialog
            // 
            m_tsb_ObjectDialog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(m_tsb_ObjectDialog, "m_tsb_ObjectDialog");
            m_tsb_ObjectDialog.Name = "m_tsb_ObjectDialog";
            m_tsb_ObjectDialog.Click += new System.EventHandler(m_tsb_ObjectDialog_Click);
            // 
            // m_chkMatchCase
            // 
            resources.ApplyResources(m_chkMatchCase, "m_chkMatchCase");
            m_chkMatchCase.Name = "m_chkMatchCase";
            m_chkMatchCase.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lblStatus });
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Name = "statusStrip1";
            // 
            // lblStatus
            // 
            lblStatus.Name = "lblStatus";
            resources.ApplyResources(lblStatus, "lblStatus");
            lblStatus.Spring = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.CausesValidation = false;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new System.EventHandler(btnHelp_Click);
            // 
            // pnlToolbarHolder
            // 
            resources.ApplyResources(pnlToolbarHolder, "pnlToolbarHolder");
            pnlToolbarHolder.Name = "pnlToolbarHolder";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(toolStripControls);
            Controls.Add(pnlToolbarHolder);
            Controls.Add(btnHelp);
            Controls.Add(btnCancel);
            Controls.Add(statusStrip1);
            Controls.Add(m_chkMatchCase);
            Controls.Add(m_lblResult);
            Controls.Add(m_lstResult);
            Controls.Add(m_btnFind);
            Controls.Add(m_txtID);
            Controls.Add(label2);
            Controls.Add(label3);
            Controls.Add(m_cbItemToSearchFor);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            Name = "FogFindNetworkItemDialog";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            toolStripControls.ResumeLayout(false);
            toolStripControls.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
