/*
 * Assigns pipe levels from manhole levels, either through a longitudinal profile window or over
 * the map selection. Both paths read options from the PipeInvertToManholeInvert dialog, return
 * null when the mode is None, and pass the mode together with the
 * ApplyOnlyWhereManholeInvertHigherThanPipeInvert flag.
 */
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;


namespace FOG.Project.Network.Assign
{
    internal class PipeLevelsToManholeLevelsAssignerWorkflow : AssignerWorkflow
    {
        public PipeLevelsToManholeLevelsAssignerWorkflow(IFogProject project, ApplicationContext context) : base(project, context)
        {
        }


        protected override ICommandResult DoInLongitudalProfile(IDockableWindow longitudinalProfileWindow)
        {
            var factory = ProfileDialogCommandsFactory;
            // The whole options object is kept because the command needs both the mode and the
            // flag.
            var assignmentOptions = GetAssignmentMode(AssignmentDialogType.PipeInvertToManholeInvert);
            if (assignmentOptions.AssignmentMode == AssignmentMode.None)
            {
                return null;
            }
            var command = factory.CreateCommandPipesToBottomManhole(assignmentOptions.AssignmentMode,
                assignmentOptions.ApplyOnlyWhereManholeInvertHigherThanPipeInvert);
            return ExecuteCommandInProfile(longitudinalProfileWindow, command);
        }

        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            var pipeFeatureClass = Structure["Pipe"];
            // The pipe feature class is validated before the dialog, so the options prompt opens
            // only after this check.
            ValidateGeneralPipeAssignment(pipeFeatureClass);
            IAssignmentOptions options = GetAssignmentMode(AssignmentDialogType.PipeInvertToManholeInvert);
            if (options.AssignmentMode == AssignmentMode.None)
            {
                return null;
            }
            // The lambda captures options, so the adjuster gets the same mode and flag that were
            // chosen in the dialog.
            return UpdateLevelsWithinEditSession(levelAdjuster =>
                    levelAdjuster.AdjustPipeLevelsToManholeLevels(
                    operationCaption, options.AssignmentMode,
                    options.ApplyOnlyWhereManholeInvertHigherThanPipeInvert),
                    Resources.PIPE_LEVEL_EQUAL_TO_MANHOLE_LEVEL);
        }
    }
}
