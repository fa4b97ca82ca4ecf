/*
 * Creates connection points from the current map selection as one undoable edit, and enables
 * itself only when the current project is being edited and the connection-point element, its
 * parent feature class and a suitable selection all exist. OnClicked runs the creation between
 * StartEditing and StopEditing and rolls back on any exception. IsEnabled runs a chain of checks
 * and passes the result to the project's catchment on every call where the base check succeeds.
 */
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using System;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// Command for create new connection points
    /// </summary>
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), ComVisible(true)]
    [ProgId("FOG.Extension.Catchment.CreateConnectionPointsCommand")]
    [Guid("61C4F350-4954-4643-984D-C860EB649A0C")]
    public sealed class CreateConnectionPointsCommand : FogMxCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateConnectionPointsCommand"/> class.
        /// </summary>
        public CreateConnectionPointsCommand()
        {
            this.BitmapName = "FOG.Extension.Catchment.res.CreateConnectionPointsCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_CreateConnectionPointsCommand";
        }

        /// <summary>
        /// Resets the caption message tooltip.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CREATE_CONNECTION_POINTS_COMMAND);
            // Sets a separate caption for EpanetDemand projects, while the ProjectTypes.Unknown
            // entry above stays the default for all other project types.
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand, Resources.CREATE_DEMAND_NODES_COMMAND_CAPTION);
        }

        /// <summary>
        /// Called when clicked.
        /// </summary>
        protected override void OnClicked()
        {
            IFogElement xmlConnPointsElement = CurrentProject.Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
            // The edit operation is bound to the workspace of the connection-point element, so
            // both the commit and any rollback apply to that workspace.
            FogWorkspaceEditingOperation editOp = FogWorkspaceEditingOperation.Create(xmlConnPointsElement.Workspace);
            try
            {
                editOp.StartEditing();

                // A cancellation comes as OperationAbortedException: the edit is rolled back
                // without an error message.
                CurrentProject.Structure.Catchment.CreateConnectionPointsBySelection();
                editOp.StopEditing(Resources.CREATE_CONNECTION_POINTS);
                // The refresh runs only after the commit, so the element shows the newly created
                // points.
                xmlConnPointsElement.Refresh();
            }
            catch (OperationAbortedException)
            {
                editOp.AbortEditing();
            }
            catch (Exception ex)
            {
                // Any other failure also rolls back the edit, then shows the full exception text,
                // including its stack trace.
                editOp.AbortEditing();
                Context.ShowErrorMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Determines whether the current command is enabled.
        /// </summary>
        /// <returns>True if the command is enabled; otherwise false.</returns>
        protected override bool IsEnabled()
        {
            // Starts at false, so when the base check fails the method returns false without
            // notifying the catchment.
            bool enabled = false;
            if (base.IsEnabled())
            {
                enabled = Extension.Editor.IsEditingCurrentProject;
                if (enabled)
                {
                    IFogElement conPointElement = CurrentProject.Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
                    if (conPointElement != null && conPointElement.ESRIFeatureLayer != null)
                    {
                        // The parent element is looked up by the name the catchment gives as
                        // ConnectionPointParent, and must be a feature class to qualify.
                        IFogElement parentElement = CurrentProject.Structure[CurrentProject.Structure.Catchment.ConnectionPointParent];
                        if (parentElement != null && parentElement.IsFeatureClass)
                        {
                            if (CurrentProject.ProjectType == ProjectTypes.EpanetDemand)
                            {
                                IFogElement pipeElement = CurrentProject.Structure[StructureConstants.Pipes.ELEMENT_NAME];
                                // In EpanetDemand projects a selection in either the parent or the
                                // pipe element is enough; for example, no selected parent features
                                // but some selected pipes keeps enabled true.
                                enabled &= parentElement.IsExistSelection || (pipeElement != null && pipeElement.IsExistSelection);
                            }
                            else
                            {
                                enabled &= parentElement.IsExistSelection;
                            }
                        }
                        else
                        {
                            enabled = false;
                        }
                    }
                    else
                    {
                        enabled = false;
                    }
                }
                // Reports the final state to the catchment, even when it is false.
                CurrentProject.Structure.Catchment.RequestsCreateConnectionEnabled(enabled);
            }

            return enabled;
        }
    }
}
