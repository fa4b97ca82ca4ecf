/*
 * Command that merges the current project's selected catchments inside one workspace edit
 * operation named after the command caption. It is enabled only while the current project is being
 * edited and Catchment.CanMergeSelectedFeatures is true.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using Fog.Extension.Impl;

namespace Fog.Extension.Catchment.ToolBarCatchmentConstruction
{
   public abstract class JoinSelectedCatchmentsCommand : FogMxCommand
   {
      protected JoinSelectedCatchmentsCommand()
      {
         // command attributes:
         BitmapName = "Fog.Extension.Catchment.ToolBarCatchmentConstruction.res.JoinSelectedCatchmentsCommand.bmp";
         ResetCaptionMessageTooltip();
         CommandName = "Catchment_JoinSelectedCatchmentsCommand";
      }

      public override void ResetCaptionMessageTooltip()
      {
         SetCaptionMessageTooltip(ProjectTypes.Unknown,
            FOG.Extension.Properties.Resources.JOIN_SELECTED_AREAS_COMMAND,
            FOG.Extension.Properties.Resources.JOIN_SELECTED_AREAS_COMMAND_TOOLTIP,
            FOG.Extension.Properties.Resources.JOIN_SELECTED_AREAS_COMMAND);
      }

      /// <summary>
      /// Clicked event handler.
      /// </summary>
      protected override void OnClicked()
      {
         var editor = FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);
         try
         {
            editor.StartEditing();
            CurrentProject.Structure.Catchment.MergeSelectedCatchments();
            editor.StopEditing(FOG.Extension.Properties.Resources.JOIN_SELECTED_AREAS_COMMAND);
         }
         catch(Exception error)
         {
            // The operation is aborted before the message, and the error is shown rather than
            // rethrown, so the click handler ends normally.
            editor.AbortEditing();
            Context.ShowUnknownErrorMessage(error);
         }
      }

      protected override bool IsEnabled()
      {
         // Because of short-circuit evaluation, CurrentProject.Structure is reached only after
         // base.IsEnabled and the editing check pass.
         return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject && CurrentProject.Structure.Catchment.CanMergeSelectedFeatures;

      }
   }
}
