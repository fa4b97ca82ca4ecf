using System;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Common;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Simulation
{
	/// <summary>
	/// Manages the button that allows you to show and hide the Computation Toolbar
	/// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0B5AA2B0-D708-48be-8F00-47FAF0A6DB35")]
    [ComVisible(true)]
    [ProgId("FOG.Extension.Simulation.ComputationToolbarOnOffCommand")]
    public sealed class ComputationToolbarOnOffCommand : FogMxCommand
	{
		#region Constants (1) 

		/// <summary>
        /// Needed for ProgIDs
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Simulation.ComputationToolbarOnOffCommand";

		#endregion Constants 

		#region Constructors (1) 

		/// <summary>
		///  Designated constructor
		/// </summary>
		public ComputationToolbarOnOffCommand()
		{
            // The check state follows whether the computation toolbar is shown.
            ButtonType = FogButtonTypes.Toolbar;
            // Uses the toolbar's PROG_ID constant, so renaming the ProgId there keeps this link.
            SetDockedToolBarProgIDs(ProjectTypes.Unknown, ComputationToolbar.PROG_ID);
            BitmapName = "FOG.Extension.Simulation.res.ComputationToolbarOnOffCommand.bmp";
            // Setting the category comes before caption, message and tooltip, matching the other
            // commands.
            base.ResetCategory();
            ResetCaptionMessageTooltip();
            // The command name differs from the ProgId and is kept as it stands.
            m_commandName = "Simulation_ComputationToolbarOnOffCommand";
        }

		#endregion Constructors 

		#region Methods (1) 

        /// <summary>
        /// Resets the tooltip message, the caption and the message without reinitializing the category.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.COMPUTATION_TOOLBAR_COMMAND_CAPTION);
        }
	
		#endregion Methods 
    }
}
