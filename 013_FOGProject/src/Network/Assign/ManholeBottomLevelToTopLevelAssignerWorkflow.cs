/*
 * Runs the manhole bottom-level-from-top-level adjustment with a distance from the
 * ManholeDistanceTo options. It runs either as a profile command from ProfileDialogCommandsFactory
 * or inside an edit session over the map selection. It does no terrain check, and the map path
 * only runs ValidateGeneralManholeAssignment on the manhole entry. A None mode or a distance that
 * HeightValidator marks invalid ends either path with a null result. Validate requires a non-null
 * HeightValidator.
 */
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network.Assign
{
    class ManholeBottomLevelToTopLevelAssignerWorkflow : AssignerWorkflow
    {
        /// <summary>
        /// The constructor does not set this, so the creator must assign it. Both Do methods use it
        /// without a null test.
        /// </summary>
        public IHeightValidator HeightValidator { get; set; }


        #region ctor

        public ManholeBottomLevelToTopLevelAssignerWorkflow(IFogProject project, ApplicationContext context) : 
            base(project, context)
        {
        }

        #endregion 


        #region Overrides of AssignerWorkflow

        protected override ICommandResult DoInLongitudalProfile(ESRI.ArcGIS.Framework.IDockableWindow longitudinalProfileWindow)
        {
            var options = GetAssignmentMode(AssignmentDialogType.ManholeDistanceTo);
            // A None result means no command runs and null is returned.
            if(options.AssignmentMode == AssignmentMode.None)
                return null;
            var height = options.Distance;
            if(HeightValidator.IsHeightInvalid(height))
                return null;
            var commandProvider = ProfileDialogCommandsFactory.CreateCommandHightManholeByTop(height, options.AssignmentMode);

            return ExecuteCommandInProfile(longitudinalProfileWindow, commandProvider);
        }

        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            var manHole = Structure["Manhole"];
            ValidateGeneralManholeAssignment(manHole);

            var options = GetAssignmentMode(AssignmentDialogType.ManholeDistanceTo);
            if(options.AssignmentMode == AssignmentMode.None)
                return null;
            var height = options.Distance;
            if(HeightValidator.IsHeightInvalid(height))
                return null;

            return UpdateLevelsWithinEditSession(
                levelAdjuster => levelAdjuster.AdjustManholeBottomLevelToTopLevel(operationCaption, height, options.AssignmentMode), 
                Resources.LOWEST_LEVEL_FROM_TOP_LEVEL);
        }

        /// <summary>
        /// Calls base.Validate first, then throws InvalidOperationException when HeightValidator is
        /// missing.
        /// </summary>
        protected override void Validate()
        {
            base.Validate();
            if(HeightValidator == null)
            {
                throw new System.InvalidOperationException("HeightValidator is null");
            }
        }

        #endregion
    }
}
