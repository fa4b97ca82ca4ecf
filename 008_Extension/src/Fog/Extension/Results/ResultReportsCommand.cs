using System;
using System.Runtime.InteropServices;
using FOG.Extension.Properties;
using FOG.Interfaces;
using System.Collections.Generic;
using FOG.Common;
using Fog.Extension.Impl;

namespace FOG.Extension.Results
{
	/// <summary>
	/// Command that allows you to make selected reports.
	/// </summary>
	[Guid("10CDD1D3-6DCE-4b48-8852-A98140926F50")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[ProgId("FOG.Extension.Results.ResultReportsCommand")]
	public sealed class ResultReportsCommand : FogMxCommand
	{
		#region Constructors (1) 

		/// <summary>
		///  Designated constructor
		/// </summary>
		public ResultReportsCommand()
		{
			// The bitmap name is an embedded resource path, so it must match the resource's
			// namespace and file name exactly.
			BitmapName = "FOG.Extension.Results.res.ResultReportsCommand.bmp";
			base.ResetCategory();
			// Caption, message and tooltip are set after the category so both come from the reset
			// calls in this order, as in the other commands.
			ResetCaptionMessageTooltip();
			m_commandName = "FOGResults_ResultReportsCommand";
		}

		#endregion Constructors 

		#region Methods (3) 

		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.RESULT_REPORT_COMMAND);
        }

		/// <summary>
		/// Actions to perform when the button is clicked. 
		/// </summary>
		/// <exception cref="FOGCanceledCommandException" />
		/// <exception cref="UserCanceledException" />
		protected override void OnClicked()
		{
            // Each level is checked for null because a project may have no simulation, result
            // manager or reports manager.
            if (CurrentProject.Structure.Simulation != null && CurrentProject.Structure.Simulation.ResultManager != null &&
                CurrentProject.Structure.Simulation.ResultManager.ResultReportsManager != null)
            {
                // Only the reports the user selects are returned; an empty list means nothing
                // runs.
                IList<IFogResultReport> commands = CurrentProject.Structure.Simulation.ResultManager.ResultReportsManager.SelectReportsToMake();

                // Reports execute in list order, and an exception from one stops the ones after
                // it.
                foreach (IFogResultReport command in commands)
                {
                    command.Execute();
                }
            }
        }

		/// <summary>
		/// Determines if the button should be enabled or not.
		/// </summary>
		/// <returns>True if the button should be enabled.</returns>
		protected override bool IsEnabled()
		{
            // ResultManager is not null-checked here, unlike OnClicked, so this relies on a
            // simulation always having one.
            return base.IsEnabled() && CurrentProject.Structure.Simulation != null &&
                CurrentProject.Structure.Simulation.ResultManager.SimulationResultExists &&
                CurrentProject.Structure.Simulation.ResultManager.ResultReportsManager != null;
        }

		#endregion Methods 
    }
}
