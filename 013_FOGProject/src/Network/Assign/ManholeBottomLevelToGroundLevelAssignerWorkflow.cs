/*
 * Runs the manhole bottom-level-to-ground-level adjustment with a distance from the
 * ManholeDistanceTo options. It runs either as a command in a longitudinal profile window or as an
 * edit on the map selection. Both paths stop and return null when the mode is None or
 * HeightValidator rejects the distance. Validate adds the rule that HeightValidator must be set.
 */
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network.Assign
{
    public class ManholeBottomLevelToGroundLevelAssignerWorkflow : AssignerWorkflow
    {

        #region ctor

        public ManholeBottomLevelToGroundLevelAssignerWorkflow(IFogProject project, ApplicationContext context) : 
            base(project, context)
        {
        }

        #endregion 

        public IHeightValidator HeightValidator { get; set; }

        #region Overrides of AssignerWorkflow

        protected override ICommandResult DoInLongitudalProfile(ESRI.ArcGIS.Framework.IDockableWindow longitudinalProfileWindow)
        {
            // Only the profile path checks the terrain model here. The map path calls
            // ValidateManholeToTerrainAssignment on the manhole entry instead.
            ValidateTerrainModelAvailability();
            var options = GetAssignmentMode(AssignmentDialogType.ManholeDistanceTo);
            if (options.AssignmentMode == AssignmentMode.None)
                return null;
            var height = options.Distance;
            if (HeightValidator.IsHeightInvalid(height))
                return null;
            var commandProvider = ProfileDialogCommandsFactory.CreateCommandBottomManholeToGroundLevel(height, options.AssignmentMode);

            return ExecuteCommandInProfile(longitudinalProfileWindow, commandProvider);
        }

        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            var manHole = Structure["Manhole"];
            ValidateManholeToTerrainAssignment(manHole);

            var options = GetAssignmentMode(AssignmentDialogType.ManholeDistanceTo);
            if (options.AssignmentMode == AssignmentMode.None)
                return null;
            var height = options.Distance;
            if (HeightValidator.IsHeightInvalid(height))
                return null;
            // The lambda captures height and mode, so UpdateLevelsWithinEditSession can supply the
            // level adjuster. The resource string goes in as the second argument.
            return UpdateLevelsWithinEditSession(levelAdjuster => levelAdjuster.AdjustManholeBottomLevelToGroundLevel(operationCaption, height, options.AssignmentMode), 
                Resources.LOWEST_LEVEL_FROM_TERRAIN);
        }

        /// <summary>
        /// base.Validate runs first. The null check matters because both Do methods call
        /// HeightValidator.IsHeightInvalid without testing it for null.
        /// </summary>
        protected override void Validate()
        {
            base.Validate();
            if (HeightValidator == null)
            {
                throw new System.InvalidOperationException("HeightValidator is null");
            }
        }

        #endregion 
    }
}
