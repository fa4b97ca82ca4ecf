using System;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Common;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Results
{
	/// <summary>
	/// Manages the button that allows you to show and hide the Results Toolbar
	/// </summary>
    [Guid("A1ABEC15-2873-46ba-8C6E-393DA3B4D563")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("FOG.Extension.Results.ResultsToolbarCommand")]
    public sealed class ResultsToolbarCommand : FogMxCommand
	{
		#region Constants (1) 

        /// <summary>
        /// Kept in step with the ProgId attribute above; other code can refer to this command by
        /// it.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Results.ResultsToolbarCommand";

        #endregion Constants

        #region Constructors (1)

        /// <summary>
		///  Designated constructor
		/// </summary>
		public ResultsToolbarCommand()
		{
            // Any failure while setting up the button is swallowed, so the command still gets
            // created, though perhaps without caption or bitmap.
            try
            {
                // A check button shows whether the docked toolbar is visible.
                ButtonType = FogButtonTypes.Toolbar;
                // Links the button to the results toolbar for every project type, by the toolbar's
                // PROG_ID constant.
                SetDockedToolBarProgIDs(ProjectTypes.Unknown, ResultsToolbar.PROG_ID);
                BitmapName = "FOG.Extension.Results.res.ResultsToolbarCommand.bmp";
                base.ResetCategory();
                ResetCaptionMessageTooltip();
                m_commandName = "Results_ResultsToolbarCommand";
            }
            catch
            {
            }
		}

		#endregion Constructors 

		#region Methods (1) 

		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.RESULTS_TOOLBAR_COMMAND_CAPTION);
		}
	
		#endregion Methods 
	}
}
