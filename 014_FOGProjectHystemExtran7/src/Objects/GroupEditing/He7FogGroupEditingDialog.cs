/*
 * Shows the group-editing dialog and leaves its behavior to a strategy object. The constructor
 * passes the project and the selection flag to a He7GroupEditingDialogStrategy and wires the
 * designer's combo boxes, buttons, grid, panels, selection control and group filter into it.
 * OnLoad calls the strategy's Initialize before centering the form, and OnFormClosed disposes it.
 * GroupEditingSession reads straight through to the strategy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.Objects.GroupEditing;

namespace FOG.Project.HystemExtran7.Objects.GroupEditing
{
    internal partial class He7FogGroupEditingDialog : StandardApplicationDialog, IFogGroupEditingDialog
    {
        private FogGroupEditingDialogStrategy m_mainStrategy;

        public He7FogGroupEditingDialog()
        {
            InitializeComponent();
            DialogHelpCode = FogHelpCodes.GroupEditingDialog;
        }

        public He7FogGroupEditingDialog(IFogProject project, bool showSelectionOnly)
            : this()
        {
            // If building the strategy throws, the error is shown to the user and m_mainStrategy
            // stays null, which is why OnLoad and OnFormClosed check for null.
            try
            {
                m_mainStrategy = new He7GroupEditingDialogStrategy(project, showSelectionOnly)
                {
                    MainForm = this,
                    LayerComboBox = cmbLayers,
                    ApplyButton = bttApply,
                    OkButton = bttOK,
                    CancelButton = bttCancel,
                    GridView = dgvObjects,
                    PanelObjectContainer = pnObject,
                    PanelTableContainer = pnlTableContainer,
                    SelectionModificationManagerControl = selectionModificationControl1,
                    GroupFilterControl = cmbGroupFilter
                };
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        public IFogGroupEditingContext GroupEditingSession
        {
            get { return m_mainStrategy.GroupEditingSession; }
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                if (m_mainStrategy != null)
                {
                    m_mainStrategy.Initialize();
                }
                // Centers on the primary screen's working area: a 1920×1040 area and an 800×600
                // form give (560, 220).
                Location = new Point((Screen.PrimaryScreen.WorkingArea.Right - Screen.PrimaryScreen.WorkingArea.Left - Width) / 2,
                                     (Screen.PrimaryScreen.WorkingArea.Bottom - Screen.PrimaryScreen.WorkingArea.Top - Height) / 2);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The strategy is disposed after the base close handling, and the field is cleared so
            // that later calls find nothing to dispose.
            if (m_mainStrategy != null)
            {
                m_mainStrategy.Dispose();
            }
            m_mainStrategy = null;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Escape closes the dialog only when no earlier handler has already marked the key as
            // handled.
            if (e.Handled)
            {
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Errors from ShowHelp are reported in a message box and not thrown out of the click
            // handler.
            try
            {
                ShowHelp();
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }
    }
}
