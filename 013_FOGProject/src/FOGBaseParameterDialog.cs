using System.Drawing;
using FOG.Interfaces;
using System;

namespace FOG.Project
{
    /// <summary>
    /// Base class for sensitivity analysis parameter dialogs.
    /// </summary>
    public abstract class FOGBaseParameterDialog : IParameterDialog
    {
        #region Properties

        /// <summary>
        /// Caption of the parameter dialog.
        /// </summary>
        public string Caption { get; protected set; }

        /// <summary>
        /// Image of the parameter dialog.
        /// </summary>
        public Bitmap Image { get; protected set; }

        /// <summary>
        /// Current parameter value.
        /// </summary>
        public object CurrentValue { protected get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Event handler.
        /// </summary>
        public event EventHandler DialogClosed;

        #endregion

        #region Methods

        /// <summary>
        /// Event handler.
        /// </summary>
        protected void OnDialogClosed()
        {
            // Raised with empty arguments and this dialog as the sender; with no subscribers
            // nothing happens.
            if (DialogClosed != null)
            {
                DialogClosed(this, EventArgs.Empty);
            }
        }

        #endregion

        #region IParameterDialog Members

        /// <summary>
        /// Start the dialog.
        /// </summary>
        /// <param name="project">The active project.</param>
        public abstract void Start(IFogProject project);

        #endregion
    }
}
