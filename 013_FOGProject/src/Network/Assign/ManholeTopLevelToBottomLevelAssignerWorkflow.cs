/*
 * Runs the manhole top-level-from-bottom-level assignment with a distance from the
 * ManholeDistanceTo options. The distance goes either to a profile command from
 * CreateCommandHightManholeByBottom or to AdjustManholeTopLevelToBottomLevel in an edit session
 * over the map selection. The map path first validates the manhole entry with
 * ValidateGeneralManholeAssignment. Both paths return null when the mode is None or
 * HeightValidator rejects the distance.
 */
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network.Assign
{
    class ManholeTopLevelToBottomLevelAssignerWorkflow : AssignerWorkflow
    {
        /// <summary>
        /// The creator sets this after construction. The Validate override throws if it is null,
        /// because both Do methods call it directly.
        /// </summary>
        public IHeightValidator HeightValidator { get; set; }

        #region ctor

        public ManholeTopLevelToBottomLevelAssignerWorkflow(IFogProject project, ApplicationContext context) : 
            base(project, context)
        {
        }

        #endregion 


        #region Overrides of AssignerWorkflow

        protected override ICommandResult DoInLongitudalProfile(ESRI.ArcGIS.Framework.IDockableWindow longitudinalProfileWindow)
        {
            var options = GetAssignmentMode(AssignmentDialogType.ManholeDistanceTo);
            // None leaves the profile untouched and returns null.
            if (options.AssignmentMode == AssignmentMode.None)
                return null;
            var height = options.Distance;
            if (HeightValidator.IsHeightInvalid(height))
                return null;
            
            var commandProvider = ProfileDialogCommandsFactory.CreateCommandHightManholeByBottom(height, options.AssignmentMode);

            return ExecuteCommandInProfile(longitudinalProfileWindow, commandProvider);
        }

        protected override ICommandResult DoInMapSelection(string operationCaption)
        {
            var manHole = Structure["Manhole"];
            ValidateGeneralManholeAssignment(manHole);

            // Options are requested only after the manhole validation, so a failing check ends the
            // operation before GetAssignmentMode is called.
            var options = GetAssignmentMode(AssignmentDialogType.ManholeDistanceTo);
            if (options.AssignmentMode == AssignmentMode.None)
                return null;
            var height = options.Distance;
            if (HeightValidator.IsHeightInvalid(height))
                return null;

            return UpdateLevelsWithinEditSession(levelAdjuster => 
                levelAdjuster.AdjustManholeTopLevelToBottomLevel(operationCaption, height, options.AssignmentMode), 
                Resources.TOP_LEVEL_FROM_BOTTOM_LEVEL);
        }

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
