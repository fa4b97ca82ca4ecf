using System;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Common;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Simulation
{
	/// <summary>
	/// Command that shows result manager
	/// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0431CB7A-EAF6-4812-B5C2-25258407E9EF")]
    [ComVisible(true)]
    [ProgId("FOG.Extension.Simulation.ResultsManagerCommand")]
    public sealed class ResultsManagerCommand : FogMxCommand
	{
		#region Constructors (1) 

		/// <summary>
		///  Designated constructor
		/// </summary>
		public ResultsManagerCommand()
		{
			BitmapName = "FOG.Extension.Results.res.ResultsManagerCommand.bmp";
			base.ResetCategory();
			ResetCaptionMessageTooltip();
            m_commandName = "FOGSimulation_ResultsManagerCommand";
		}

		#endregion Constructors 

		#region Methods (3) 

		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.RESULTS_MANAGER_COMMAND);
		}

		/// <summary>
		/// Actions to perform when the button is clicked.
		/// </summary>
		/// <exception cref="FOGCanceledCommandException" />
		/// <exception cref="UserCanceledException" />
		protected override void OnClicked()
		{
            // Clicking does nothing when there is no simulation or result manager.
            if (CurrentProject.Structure.Simulation != null && CurrentProject.Structure.Simulation.ResultManager != null)
            {
                CurrentProject.Structure.Simulation.ResultManager.ShowManagerDialog();
            }            
		}


		/// <summary>
		/// Determines if the button should be enabled or not. 
		/// </summary>
		protected override bool IsEnabled()
		{
            // Enabling looks up the structure element by the name "ResultsManager", a different
            // check from the one used when clicked.
            return base.IsEnabled() && CurrentProject.Structure["ResultsManager"] != null;
		}

		#endregion Methods 
	}
}
