using System;
using System.Runtime.InteropServices;
using FOG.Interfaces;
using FOG.Common;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Simulation
{
	/// <summary>
	/// Command that shows the result layer manager
	/// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F1FB3FA5-75B5-4dff-99C8-414B9EC036D3")]
    [ComVisible(true)]
    [ProgId("FOG.Extension.Simulation.ResultsLayersCommand")]
    public sealed class ResultsLayersCommand : FogMxCommand
	{
		#region Constructors (1)

		/// <summary>
		/// Designated constructor
		/// </summary>
		public ResultsLayersCommand()
		{
			BitmapName = "FOG.Extension.Results.res.ResultsLayersCommand.bmp";
			base.ResetCategory();
			ResetCaptionMessageTooltip();
			m_commandName = "FOGSimulation_ResultsLayersCommand";
		}

		#endregion Constructors

		#region Methods (3) 

		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.RESULTS_LAYERS_COMMAND);
    	}

		/// <summary>
		/// Actions to perform when the button is clicked.
		/// </summary>
		/// <exception cref="UserCanceledException" />
        /// <exception cref="FOGIOException" />
		protected override void OnClicked()
		{
            // Both the simulation and its result manager may be missing, so both are checked
            // before showing the dialog.
            if (CurrentProject.Structure.Simulation != null && CurrentProject.Structure.Simulation.ResultManager != null)
            {
			    CurrentProject.Structure.Simulation.ResultManager.ShowLayerManagerDialog();
            }
		}

		/// <summary>
		/// Determines if the button should be enabled or not.
		/// </summary>
		/// <returns>True if the button should be enabled.</returns>
		protected override bool IsEnabled()
		{
            // Enabled only once simulation results exist; ResultManager is assumed not null when a
            // simulation exists.
            return base.IsEnabled() && CurrentProject.Structure.Simulation != null &&
                CurrentProject.Structure.Simulation.ResultManager.SimulationResultExists;
		}
		#endregion Methods 
	}
}
