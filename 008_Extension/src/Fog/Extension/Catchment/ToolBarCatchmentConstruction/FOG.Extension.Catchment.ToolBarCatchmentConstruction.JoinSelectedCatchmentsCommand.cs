/*
 * Toolbar command that merges the selected catchments through the catchment model's
 * MergeSelectedCatchments. The merge runs inside one workspace edit. The edit is stopped on
 * success; on any exception it is aborted and the error is shown. The command is available only
 * while the current project is being edited and the model reports that the selection can be
 * merged.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Catchment.ToolBarCatchmentConstruction
{
    [ProgId("FOG.Extension.Catchment.JoinSelectedCatchmentsCommand")]
    [Guid("25B084EF-FDE8-423b-966D-E4A0A8D76B5C")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class JoinSelectedCatchmentsCommand : FogMxCommand
    {
        #region Constructors (1)

        /// <summary>
        ///     Initializes a new instance of the JoinSelectedCatchmentsCommand class.
        /// </summary>
        public JoinSelectedCatchmentsCommand()
        {
            BitmapName = "FOG.Extension.Catchment.ToolBarCatchmentConstruction.res.JoinSelectedCatchmentsCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_JoinSelectedCatchmentsCommand";
        }

        #endregion Constructors

        #region Methods (3)

        // Public Methods (2) 

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] {Resources.JOIN_SELECTED_CATCHMENTS_COMMAND});
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand, new [] { Resources.JOIN_SELECTED_ZONES_CAPTION });
            SetHystemExtranCaptionMessageTooltip(new[] { Resources.JOIN_SELECTED_AREAS_COMMAND });
        }

        /// <summary>
        /// Override for derived commands
        /// </summary>
        /// <devdoc>
        /// Defines what should happen after command is clicked
        /// </devdoc>
        protected override void OnClicked()
        {
            // Created before the try so the catch can abort it when the merge or the start of the
            // edit fails.
            FogWorkspaceEditingOperation transaction = FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);
            try
            {
                transaction.StartEditing();
                CurrentProject.Structure.Catchment.MergeSelectedCatchments();
                transaction.StopEditing(Resources.JOIN_SELECTED_AREAS_COMMAND);
            }
            catch (Exception ex)
            {
                transaction.AbortEditing();
                // The message is followed by the full exception text, including the stack trace.
                Context.ShowErrorMessage(ex.Message + Environment.NewLine + ex);
            }
        }

        // Protected Methods (1) 

        protected override bool IsEnabled()
        {
            if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
            {
                // CanMergeSelectedFeatures is asked only after the editing check passes, so it is
                // never consulted outside an edit of the current project.
                return CurrentProject.Structure.Catchment.CanMergeSelectedFeatures;
            }
            return false;
        }

        #endregion Methods
    }
}
