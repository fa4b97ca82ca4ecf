/*
 * Adds an ArcMap command that opens the parameter dialog for dry weather flow on the current
 * project. The constructor sets the bitmap, category, caption and command name. IsEnabled limits
 * the button to EPANET projects. OnClicked checks the project type again, asks the simulation for
 * the dialogs of the "Dry Weather Flow" group and starts the first one it gets.
 */
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Fog.Extension.Impl;
using Project = FOG.Extension.Properties.Resources;

namespace FOG.Extension.Curves
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Extension command class.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("FOG.Extension.Curves.MouseDryWeatherFlowCommand")]
	[Guid("3A9AE18A-28EF-4084-AEC2-73FFEA46DCC1")]
	[ComVisible(true)]
	public sealed class MouseDryWeatherFlowCommand : FogMxCommand
	{
		#region Class Members
		/// <summary>
		/// The group key passed to GetParameterDialogItems. If it does not match the simulation's
		/// group name, the list comes back null or empty and the click does nothing.
		/// </summary>
		private const string DRY_WEATHER_FLOW_PARAMETERS_GROUP = "Dry Weather Flow";
		#endregion

		#region Class Constructors
		public MouseDryWeatherFlowCommand()
		{
			BitmapName = "FOG.Extension.Curves.res.MouseDryWeatherFlowCommand.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();
			m_commandName = "FOGCurves_MouseDryWeatherFlowCommand";
		}
		#endregion

		#region FogCommand Members

		public override void ResetCaptionMessageTooltip()
		{
			// A single caption is registered under ProjectTypes.Unknown, the same key every
			// command in these files uses for its caption.
			SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.DRY_WEATHER_FLOW_COMMAND_CAPTION });
		}

		protected override void OnClicked()
		{
		    // Only EPANET projects (whose curves toolbar holds this command) have dry weather flow; for any other project type a click does
		    // nothing, matching IsEnabled.
		    if (CurrentProjectType == ProjectTypes.EpanetProject)
		    {
		        IList<IParameterDialog> list = CurrentProject.Structure.Simulation.GetParameterDialogItems(DRY_WEATHER_FLOW_PARAMETERS_GROUP);
		        // A null or empty list makes the click do nothing. When several dialogs come back,
		        // only the one at index 0 is started.
		        if (list != null && list.Count > 0)
		        {
		            IParameterDialog dlg = list[0];
		            dlg.Start(CurrentProject);
		        }
		    }
		}

	    protected override bool IsEnabled()
		{
		    // The base checks and the EPANET project type must both hold.
		    return base.IsEnabled() && CurrentProjectType == ProjectTypes.EpanetProject;
		}

		#endregion
	}
}
