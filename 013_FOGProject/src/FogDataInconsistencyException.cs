using System;
using System.Windows.Forms;
using FOG.Common;

namespace FOG.Project
{
    /// <summary>
    /// Raised when the project's data doesn't match its structure, e.g. a table of the structure
    /// can't be opened in the workspace.
    /// </summary>
    [Serializable]
    public class FogDataInconsistencyException : FOGException
    {
        public FogDataInconsistencyException(string message) : base(message)
        {
        }

        /// <summary>
        /// Tells the user what is inconsistent, over the given window.
        /// </summary>
        public void ShowException(IWin32Window owner)
        {
            MessageBox.Show(owner, Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
