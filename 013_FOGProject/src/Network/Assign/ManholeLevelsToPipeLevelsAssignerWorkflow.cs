/*
 * Runs the manhole-to-pipe level assignment with the ManholeInvertToPipeInvert options, which
 * carry the mode and two filter flags but no distance. In a longitudinal profile, the options
 * become a factory command that runs on the window. On the map selection, the manhole entry is
 * validated and AdjustManholeLevelsToPipeLevels runs inside an edit session. A None mode returns
 * null before any command or edit. With no distance to check, this workflow has no HeightValidator
 * and keeps the base Validate.
 */
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network.Assign
{
    class ManholeLevelsToPipeLevelsAssignerWorkflow : AssignerWorkflow
    {

        #region ctor

        public ManholeLevelsToPipeLevelsAssignerWorkflow(IFogProject project, ApplicationContext context) : 
            base(project, context)
        {
        }

        #endregion


        #region Overrides of AssignerWorkflow

        protected override ICommandResult DoInLongitudalProfile(ESRI.ArcGIS.Framework.IDockableWindow longitudinalProfileWindow)
        {
            var factory = ProfileDialogCommandsFactory;
            var assignmentOptions = GetAssignmentMode(AssignmentDialogType.ManholeInvertToPipeInvert);
            if (assignmentOptions.AssignmentMode == AssignmentMode.None)
                return null;
            
            // Both flags come straight from the dialog, so
            // ApplyOnlyWhereManholeInvertHigherThanPipeInvert is already false in only-missing
            // mode.
            var commandProvider = factory.CreateCommandBottomManholeToPipes(
                mode: assignmentOptions.AssignmentMode,
                applyOnlyOnManholesWithoutStructure: assignmentOptions.ApplyOnlyOnManholesWithoutStructure,
                applyOnlyWhereManholeInvertHigherThanPipeInvert: assignmentOptions.ApplyOnlyWhereManholeInvertHigherThanPipeInvert);
            
            return ExecuteCommandInProfile(longitudinalProfileWindow, commandProvider);
        }

        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            var manHole = Structure["Manhole"];
            ValidateGeneralManholeAssignment(manHole);

            var assignmentOptions = GetAssignmentMode(AssignmentDialogType.ManholeInvertToPipeInvert);
            if (assignmentOptions.AssignmentMode == AssignmentMode.None)
                return null;

            return UpdateLevelsWithinEditSession(levelAdjuster =>
                levelAdjuster.AdjustManholeLevelsToPipeLevels(
                    operationCaption: operationCaption,
                    mode: assignmentOptions.AssignmentMode,
                    applyOnlyOnManholesWithoutStructure: assignmentOptions.ApplyOnlyOnManholesWithoutStructure,
                    applyOnlyWhereManholeInvertHigherThanPipeInvert: assignmentOptions.ApplyOnlyWhereManholeInvertHigherThanPipeInvert), 
                Resources.MANHOLE_LEVEL_EQUAL_TO_PIPE_LEVEL);
        }

        #endregion
    }
}
