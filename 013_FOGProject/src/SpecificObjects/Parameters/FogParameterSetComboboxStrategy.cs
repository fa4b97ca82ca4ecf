using System;
using System.Windows.Forms;

using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;

using FOG.Project.Structure;

namespace FOG.Project.SpecificObjects.Parameters
{
    /// <summary>
    /// encapsulates the creation of FogParameterSettings for ParameterGridview, Surface, Zoe etc
    /// </summary>
    public sealed class FogParameterSetComboboxStrategy : IDisposable
    {
        private WeakEventHandler m_parameterSetUpdateEventWrapper;
        /// <summary>
        /// The finalizer only clears fields and never detaches events, since the other objects may
        /// already be finalized.
        /// </summary>
        ~FogParameterSetComboboxStrategy()
        {
            this.Dispose(false);
        }

        #region properties

        /// <summary>
        /// gets or sets the button that opens the parameter set editor
        /// </summary>
        public Button EditorButton { get; set; }

        /// <summary>
        /// gets or sets the combobox showing the parameter sets
        /// </summary>
        public FOGTableFieldControl ContentCombobox { get; set; }

        /// <summary>
        /// gets or sets the FogStructure of the Parent
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// gets or sets the Main Form used as OwnerWindow
        /// </summary>
        public IWin32Window OwnerWindow { get; set; }

        /// <summary>
        /// gets or sets the parameter element name
        /// </summary>
        public string ParameterElementName { get; set; }
        #endregion

        /// <summary>
        /// Adds the Event handler to the Editorbutton if there is one
        /// </summary>
        public void Initialize()
        {
            // Call once per instance; each call adds another Click subscription.
            if (EditorButton != null)
            {
                EditorButton.Click += this.EditorButtonClick;
            }
        }

        /// <summary>
        /// Editor button clicked which is input for creating editors with more values
        /// </summary>
        /// <param name="sender">the send button</param>
        /// <param name="e">e arguments</param>
        private void EditorButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Without a structure a click does nothing and shows no error.
                if (this.Structure != null)
                {
                    GC.Collect();
                    // Open Editor for FogParameterSets
                    IFogParameterSetManager manager = this.Structure.ParameterSetManager;
                    // Drop the previous subscription before registering again, so repeated clicks
                    // do not stack handlers and refill the combobox several times per
                    // modification.
                    m_parameterSetUpdateEventWrapper?.Deregister();
                    // The callback receives this instance as me instead of capturing this, so the
                    // closure holds no reference to this strategy.
                    m_parameterSetUpdateEventWrapper = WeakEventHandler.Register(
                        manager.ParameterSets,
                        (parameters, handler) => parameters.ParametersModified += handler,
                        (parameters, handler) => parameters.ParametersModified -= handler,
                        this,
                        (me, send, args) => me.ParameterSets_ParametersModified(send, args));
                    // Without a selected value the editor filters by element name only; otherwise
                    // it is also filtered to the selected set's id.
                    var filter = this.ContentCombobox.SelectedValue == null
                        ? new FogItemEditorFilter { ElementName = this.ParameterElementName }
                        : new FogItemEditorFilter { ElementName = this.ParameterElementName, Id = this.ContentCombobox.SelectedValue.ToString() };

                    manager.Show(this.OwnerWindow, filter);
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this.OwnerWindow, ex);
            }
        }

        private void ParameterSets_ParametersModified(object sender, EventArgs e)
        {
            try
            {
                // Failures are shown to the user instead of propagating into the code raising
                // ParametersModified.
                this.ContentCombobox.FillValues();
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this.OwnerWindow, ex);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Clears Eventhandler on Editor button value
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Clears Eventhandler on Editor button value
        /// </summary>
        /// <param name="disposing">True if disposing shall occur</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.EditorButton != null)
                {
                    this.EditorButton.Click -= this.EditorButtonClick;
                }
                this.m_parameterSetUpdateEventWrapper?.Deregister();
                // Only explicit disposal suppresses the finalizer.
                GC.SuppressFinalize(this);
            }
            m_parameterSetUpdateEventWrapper = null;
            this.EditorButton = null;
        }

        #endregion
    }
}
