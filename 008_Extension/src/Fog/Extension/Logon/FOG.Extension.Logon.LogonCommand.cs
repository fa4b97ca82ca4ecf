using FOG.Common;
using FOG.Interfaces;
using System.Runtime.InteropServices;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Logon
{
    /// <summary>
    /// LogOnCommand for logging on to FOG.Configuration.
    /// </summary>
    [Guid("A107FF96-9203-4ca7-92AE-3190690DFB27")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Logon.LogonCommand")]
    public sealed class LogonCommand : FogMxCommand
    {
        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="LogonCommand"/> class.
        /// </summary>
        public LogonCommand()
        {
            // A plain button, like the one used for log off.
            ButtonType = FogButtonTypes.Simple;
            BitmapName = "FOG.Extension.Logon.res.LogonCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Logon_LogonCommand";
        }
        #endregion Constructors 

        #region Methods (3) 

        /// <summary>
        /// Resets the tooltip message, the caption and the message.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.LOGON_COMMAND);
        }

        /// <summary>
        /// Determines if the button should be enabled or not.
        /// </summary>
        /// <returns>True if the button should be enabled.</returns>
        protected override bool IsEnabled()
        {
            // Each enable check also makes the button manager sync all button states, so this runs
            // whenever the host polls it.
            if (Extension.ButtonManager!=null)
            {
                Extension.ButtonManager.SynchronizeButtonsEnableState();
            }
            // Log on is always enabled, without the base checks.
            return true;
        }

        /// <summary>
        /// Actions to perform when the button is clicked.
        /// </summary>
        protected override void OnClicked()
        {
            Extension.ProjectRepository.Logon();
        }
        #endregion Methods 
    }
}
