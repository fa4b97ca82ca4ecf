/*
 * Sets manhole top levels to the ground level, either through a longitudinal profile window or
 * over the map selection. Both paths validate first, then ask for a mode through the standard
 * assignment dialog, and return null when that mode is None.
 */
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;


namespace FOG.Project.Network.Assign
{
    internal class ManholeTopLevelToGroundLevelAssignerWorkflow : AssignerWorkflow
    {
        public ManholeTopLevelToGroundLevelAssignerWorkflow(IFogProject project, ApplicationContext context) : base(project, context)
        {
        }

        protected override ICommandResult DoInLongitudalProfile(IDockableWindow longitudinalProfileWindow)
        {
            // The terrain check runs before the mode dialog, so the dialog only opens after the
            // check has been made.
            ValidateTerrainModelAvailability();
            var factory = ProfileDialogCommandsFactory;
            var assignmentMode = GetAssignmentMode(AssignmentDialogType.Standard)
                .AssignmentMode;
            if (assignmentMode == AssignmentMode.None)
            {
                return null;
            }
            // The factory builds the profile command from the chosen mode, and the base class runs
            // it in the given window.
            var command = factory.CreateCommandTopManholeToGroundLevel(assignmentMode);
            return ExecuteCommandInProfile(longitudinalProfileWindow, command);
        }

        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            var manholeFeatureClass = Structure["Manhole"];
            ValidateManholeToTerrainAssignment(manholeFeatureClass);
            var mode = GetAssignmentMode(AssignmentDialogType.Standard)
                .AssignmentMode;
            if (mode == AssignmentMode.None)
            {
                return null;
            }
            // The adjuster delegate runs inside an edit session, with the resource string as the
            // second argument.
            return UpdateLevelsWithinEditSession(
                levelAdjuster => levelAdjuster.AdjustManholeTopLevelToGroundLevel(operationCaption, mode),
                Resources.TOP_LEVEL_EQUAL_TO_TERRAIN_LEVEL);
        }
    }
}
