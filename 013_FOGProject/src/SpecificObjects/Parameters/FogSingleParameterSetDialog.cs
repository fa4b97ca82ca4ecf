using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI;

namespace FOG.Project.SpecificObjects.Parameters
{
    /// <summary>
    /// Shows the editing control of one parameter set. OK saves the set, Cancel discards the
    /// changes; the given element and item are selected when the dialog opens.
    /// </summary>
    public class FogSingleParameterSetDialog : StandardApplicationDialog
    {
        private readonly Panel m_placeHolder;
        private VisualizableParameterSet m_visualizableParameterSet;

        public FogSingleParameterSetDialog()
        {
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            Width = 640;
            Height = 480;

            m_placeHolder = new Panel { Dock = DockStyle.Fill };

            var okButton = new Button { Text = "OK" };
            okButton.Click += (sender, e) => { DialogResult = DialogResult.OK; Close(); };
            var cancelButton = new Button { Text = "Cancel" };
            cancelButton.Click += (sender, e) => { DialogResult = DialogResult.Cancel; Close(); };
            AcceptButton = okButton;
            CancelButton = cancelButton;
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);

            Controls.Add(m_placeHolder);
            Controls.Add(buttons);
        }

        public IFogParameterSet ParameterSet { get; set; }

        public IFogStructure Structure { get; set; }

        public string SelectedElementName { get; set; }

        public string SelectedItemId { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                m_visualizableParameterSet = new VisualizableParameterSet
                {
                    ParameterSet = ParameterSet,
                    Control = ParameterSet.CreateControl(),
                    Structure = Structure
                };
                m_visualizableParameterSet.InitializeControlIfRequired();

                Control control = m_visualizableParameterSet.Control.AsControl();
                if (control == null)
                    throw new InvalidOperationException("Representation control for parameters must exist");

                var helpControl = m_visualizableParameterSet.Control as IFogParameterControlHelpCode;
                DialogHelpCode = helpControl != null ? helpControl.HelpCode : FogHelpCodes.Unknown;

                control.Dock = DockStyle.Fill;
                m_placeHolder.Controls.Add(control);
                m_visualizableParameterSet.Control.OnActivated();

                if (!string.IsNullOrEmpty(SelectedItemId))
                    m_visualizableParameterSet.Control.SelectItemById(SelectedItemId);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// The control is detached before the set is saved, so saving runs with no control bound.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                if (m_visualizableParameterSet != null)
                {
                    m_placeHolder.Controls.Clear();
                    m_visualizableParameterSet.DisconnectControls();
                    m_visualizableParameterSet.Control.AsControl().Dispose();
                    m_visualizableParameterSet = null;
                }

                if (DialogResult == DialogResult.OK)
                {
                    using (new WaitCursorHelper().Start(false))
                    {
                        ParameterSet.Save();
                    }
                }
                base.OnFormClosed(e);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(null, ex);
            }
        }
    }
}
