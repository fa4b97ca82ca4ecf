/*
 * A profile command that replaces one measurement status with another at the from and to levels of
 * profile pipes. Apply limits itself to selected pipes when the pipe array reports a selection,
 * and covers all pipes otherwise. It uses the inherited profile editor for each read and change,
 * and any exception is recorded in the returned result.
 */
using System;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Profile.Commands.Interpolate
{
	/// <summary>
	/// Change status of all pipes
	/// </summary>
	public class ChangePipesStatusCommand : InterpolateInProfileCommand
	{
	    /// <summary>
	    /// Create command
	    /// </summary>
	    /// <param name="engineType">Engine</param>
	    /// <param name="precision">Precision</param>
	    public ChangePipesStatusCommand(ProjectTypes engineType, int precision) : base(engineType, precision)
	    {
	        // This name is copied into each result's CommandName in Apply.
	        Name = "CommandChangePipeStatus";
	    }

	    /// <summary>
	    /// Change From
	    /// </summary>
	    public fogMeasurementTypes From { get; set; }

	    /// <summary>
	    /// To
	    /// </summary>
	    public fogMeasurementTypes To { get; set; }

	    /// <summary>
	    /// Apply
	    /// </summary>
		public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
		{
		    FogCommandResult result = new FogCommandResult { CommandName = Name };
		    IPipeArray pipes = profileDataset.Pipes;
		    // With no selection on the array, every pipe is processed.
		    bool allObjectsShouldBeUpdated = !pipes.IsSelected;

		    try
		    {
		        for (int i = 0; i < pipes.Count; i++)
		        {
		            IPipeObject pipeObject = pipes[i];
		            if (allObjectsShouldBeUpdated || pipeObject.IsSelected)
		            {
		                // The from and to levels are tested separately, so one pipe can have
		                // either level, both or neither changed.
		                if (m_profileEditor.GetFromLevelStatusPipe(pipeObject) == From)
		                {
		                    m_profileEditor.ChangeFromLevelStatusPipe(pipeObject, To);
		                }
		                if (m_profileEditor.GetToLevelStatusPipe(pipeObject) == From)
		                {
		                    m_profileEditor.ChangeToLevelStatusPipe(pipeObject, To);
		                }
		            }
		        }
		        // This line is skipped when any pipe throws. Pipes already changed keep their new
		        // status.
		        result.Success = true;
		    }
		    catch (Exception ex)
		    {
		        // The text combines the generic exception message with the exception's own
		        // message.
		        result.AddIfNotReported(Resources.EXCEPTION_MESSAGE + ": " + ex.Message, true);
		    }

		    return result;
		}
	}
}
