/*
 * Registers the shared time series command for this extension with its own command name and
 * caption resource. It replaces the click action with opening the time series viewer for the
 * current project's simulation results.
 */
using FOG.Interfaces;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension.Network
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("5134f0c7-8a5f-4639-aa5b-17bb4d7623e1")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Network.TimeSeriesCommand")]
	public sealed class TimeSeriesCommand : Fog.Extension.Network.TimeSeriesCommand
	{
		#region Constructor

		public TimeSeriesCommand()
		{
			CommandName = "Fog_HystemExtran_Extension_Network_TimeSeriesCommand";
		}

		#endregion

		#region Base overrides

		public override void ResetCaptionMessageTooltip()
		{
		    SetCaptionMessageTooltip(ProjectTypes.Unknown,
		                             Resources.HE_VIEWER);
		}

	    protected override void OnClicked()
	    {
            // There is no exception handling here, so any failure while reaching or opening the
            // viewer goes to the caller.
            CurrentProject.Structure.Simulation.ResultManager.OpenTimeSeriesViewer();
	    }

	    protected override bool IsDialogOpeningCommand
		{
			get { return true; }
		}
		#endregion
	}
}
