using System;
using System.Windows.Forms;
using FOG.Interfaces;

namespace Fog.Extension
{
    /// <summary>
    /// Shows failed validation results to the user in a message box owned by the application window.
    /// </summary>
    internal sealed class FOGSimpleVisualizer : IFogVisualizer
    {
        /// <summary>
        /// The application window given by its handle.
        /// </summary>
        private sealed class WindowWrapper : IWin32Window
        {
            public WindowWrapper(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; private set; }
        }

        private readonly IWin32Window m_owner;

        public FOGSimpleVisualizer(int hWnd)
        {
            m_owner = new WindowWrapper(new IntPtr(hWnd));
        }

        /// <summary>
        /// A missing or passed result shows nothing; a failed one shows its message under its caption.
        /// </summary>
        public void VisualizeValidationResult(IFogValidationResult validationResult)
        {
            if (validationResult == null || validationResult.Validated)
            {
                return;
            }

            MessageBoxIcon icon;
            switch (validationResult.ValidationResultType)
            {
                case FogValidationResultTypes.Critical:
                    icon = MessageBoxIcon.Error;
                    break;
                case FogValidationResultTypes.Warning:
                    icon = MessageBoxIcon.Warning;
                    break;
                default:
                    icon = MessageBoxIcon.Information;
                    break;
            }

            MessageBox.Show(m_owner, validationResult.Message ?? string.Empty, validationResult.Caption ?? string.Empty, MessageBoxButtons.OK, icon);
        }
    }
}
