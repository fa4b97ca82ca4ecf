using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Logon
{
    /// <summary>
    /// Command to log off from FOG.Configuration.
    /// </summary>
    [Guid("07CF9264-C850-47ea-A753-E3024F08EA8B")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Logon.LogoffCommand")]
    public sealed class LogoffCommand : FogMxCommand
    {
        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="LogoffCommand"/> class.
        /// </summary>
        public LogoffCommand()
        {
            // A plain button, with no check state.
            ButtonType = FogButtonTypes.Simple;
            BitmapName = "FOG.Extension.Logon.res.LogoffCommand.bmp";
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Logon_LogoffCommand";
        }

        #endregion Constructors 

        #region Methods (3) 

        /// <summary>
        /// Resets the tooltip message, the caption and the message.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.LOGOFF_COMMAND);
        }

        /// <summary>
        /// Validates the demo mode metrics.
        /// </summary>
        /// <param name="demoMode">The demo mode.</param>
        protected override void ValidateDemoMode(DemoModeUsage demoMode)
        {
            //Do nothing that way this command can't be disabled when demo mode metrics are used up.
        }

        /// <summary>
        /// Actions to perform when the button is clicked.
        /// </summary>
        protected override void OnClicked()
        {
            // Logoff goes through the project repository, not the configuration manager.
            Extension.ProjectRepository.Logoff();
        }

        /// <summary>
        /// Determines if the button should be enabled or not.
        /// </summary>
        /// <returns>True if the button should be enabled.</returns>
        protected override bool IsEnabled()
        {
            // This does not call base.IsEnabled, so log off depends only on a user being logged
            // on.
            return Extension.ConfigurationManager.CurrentUser!=null;
        }
        #endregion Methods 
    }
}
