/*
 * A profile command that replaces one measurement status with another on manhole top and bottom
 * levels. Apply scans the profile's manholes. It handles only the selected ones when the array
 * reports a selection, and all of them otherwise. It reads and changes each level's status through
 * the inherited profile editor. Any exception is recorded in the returned result instead of
 * propagating.
 */
using System;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Profile.Commands.Interpolate
{
	/// <summary>
	/// Change manhole status command. Change 'From' status in profile dataset to 'TO' status.
	/// </summary>
	public class ChangeManholeStatusCommand : InterpolateInProfileCommand
	{
	    /// <summary>
	    /// Create command.
	    /// </summary>
	    /// <param name="engineType">Engine type</param>
	    /// <param name="precision">Calculation precision</param>
	    public ChangeManholeStatusCommand(ProjectTypes engineType, int precision) : base(engineType, precision)
	    {
	        // This name is copied into the CommandName of every result that Apply produces.
	        Name = "CommandChangeManholeStatus";
	    }

	    /// <summary>
	    /// Current status
	    /// </summary>
	    public fogMeasurementTypes From { get; set; }

	    /// <summary>
	    /// To
	    /// </summary>
	    public fogMeasurementTypes To { get; set; }

	    /// <summary>
	    /// Apply command
	    /// </summary>
		public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
		{
		    FogCommandResult result = new FogCommandResult { CommandName = Name };
		    IManholeArray manholes = profileDataset.Manholes;
		    // When the array has no selection, every manhole is processed.
		    bool allObjectsShouldBeUpdated = !manholes.IsSelected;

		    try
		    {
		        for (int i = 0; i < manholes.Count; i++)
		        {
		            IManholeObject manholeObject = manholes[i];
		            if (allObjectsShouldBeUpdated || manholeObject.IsSelected)
		            {
		                // Top and bottom are checked independently, so a manhole may have one
		                // level, both levels or neither changed.
		                if (m_profileEditor.GetTopLevelStatusManhole(manholeObject) == From)
		                {
		                    m_profileEditor.ChangeTopLevelStatusManhole(manholeObject, To);
		                }
		                if (m_profileEditor.GetBottomLevelStatusManhole(manholeObject) == From)
		                {
		                    m_profileEditor.ChangeBottomLevelStatusManhole(manholeObject, To);
		                }
		            }
		        }
		        // This line is reached only if every manhole was processed without an exception.
		        // Manholes changed before a failure stay changed.
		        result.Success = true;
		    }
		    catch (Exception ex)
		    {
		        // The result text is the localized error followed by the exception message.
		        result.AddIfNotReported(Resources.ERROR_COMMAND_CHANGE_MANHOLE_STATUS + ": " + ex.Message, true);
		    }

		    return result;
		}
	}
}
