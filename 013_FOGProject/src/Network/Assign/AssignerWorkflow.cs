/*
 * Provides shared steps for level-assignment workflows. The validators throw
 * NotApplicableDataException when a layer has no selected features, so nothing is edited.
 * GetAssignmentMode shows a modal options dialog. UpdateLevelsWithinEditSession runs a
 * level-adjusting delegate inside a workspace edit session and keeps the edits only when the
 * delegate reports success.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Common;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Network.Assign
{
    public abstract class AssignerWorkflow : ProfileCommandWorkflow
    {
        protected AssignerWorkflow(IFogProject project, ApplicationContext context) 
            : base(project, context)
        {
            // The project's factory reference is read once here; if the project later replaces its
            // factory, this workflow keeps the old one unless the property is set again.
            ProfileDialogCommandsFactory = CurrentProject.LongitudalProfileDialogCommandsFactory;
        }

        public ILongitudalProfileDialogCommandsFactory ProfileDialogCommandsFactory { get; set; }

        protected void ValidateManholeToTerrainAssignment(IFogElement manholeElement)
        {
            // The manhole selection is checked first, so an empty selection is reported before the
            // terrain model check runs.
            ValidateGeneralManholeAssignment(manholeElement);
            ValidateTerrainModelAvailability();
        }

        /// <summary>
        /// Virtual so derived workflows can add their own checks; the base rule only requires a
        /// non-empty selection on the manhole layer.
        /// </summary>
        protected virtual void ValidateGeneralManholeAssignment(IFogElement manholeElement)
        {
            if (!manholeElement.ESRIFeatureLayer.HasNotEmptySelection())
            {
                throw new NotApplicableDataException(FOG.Common.Properties.Resources.NO_PROFILE_OR_SELECTION);
            }
        }

        protected IAssignmentOptions GetAssignmentMode(AssignmentDialogType dialogType = AssignmentDialogType.Standard)
        {
            using (var assignmentDialog = new AssignmentOptionsDialog(dialogType))
            {
                // Any result other than OK, such as Cancel or closing the window, gives options
                // with AssignmentMode.None, false flags and a Distance of 0. Callers must test the
                // mode, not null.
                if (assignmentDialog.ShowDialog(Context.ApplicationWnd) != DialogResult.OK)
                {
                    return new AssignmentOptions {AssignmentMode = AssignmentMode.None};
                }

                // The options reference is returned while the dialog is still alive; the dialog is
                // disposed as the using block exits.
                return assignmentDialog.AssignmentOptions;
            }
        }

        protected void ValidateGeneralPipeAssignment(IFogElement pipeElement)
        {
            if (!pipeElement.ESRIFeatureLayer.HasNotEmptySelection())
            {
                throw new NotApplicableDataException(FOG.Common.Properties.Resources.NO_PROFILE_OR_SELECTION);
            }
        }

        protected ICommandResult UpdateLevelsWithinEditSession(Func<IAdjustLevels, ICommandResult> adjustLevels, string editOperationName)
        {
            var editingOperation = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            editingOperation.StartEditing();
            try
            {
                var levelAdjuster = Structure.Network.LevelAdjuster;

                // The delegate receives the network's level adjuster and decides success; this
                // method only commits or rolls back.
                var result = adjustLevels(levelAdjuster);

                if (result.Success)
                {
                    editingOperation.StopEditing(editOperationName);
                }
                else
                {
                    // A failed result discards every change the delegate made, so no partial level
                    // updates stay in the workspace.
                    editingOperation.AbortEditing();
                }
                return result;
            }
            catch (Exception)
            {
                editingOperation.AbortEditing();
                // The edit session is aborted before the exception is rethrown, and the original
                // stack trace is kept.
                throw;
            }
        }
    }
}
