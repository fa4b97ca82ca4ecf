/*
 * Command that deletes the catchments selected in the map for the current project's target runoff
 * area types. OnClicked hands the project structure and context to a private
 * SelectedCatchmentsEraser, which opens one workspace edit operation. For each target element it
 * collects the selected rows' key names, deletes them through Structure.Catchment, and clears and
 * refreshes the layer; it then stops editing under the command caption. Any exception aborts the
 * operation and reaches the unknown-error message. IsEnabled needs an edit session on the current
 * project and a target area type whose feature-class element has a selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using Fog.Extension.Impl;

namespace Fog.Extension.Catchment.ToolBarCatchmentConstruction
{
   public abstract class DeleteSelectedCatchmentsCommand : FogMxCommand
   {

      protected DeleteSelectedCatchmentsCommand()
      {
         BitmapName = "Fog.Extension.Catchment.ToolBarCatchmentConstruction.res.DeleteSelectedCatchmentsCommand.bmp";
         ResetCaptionMessageTooltip();
         CommandName = "Catchment_DeleteSelectedCatchmentsCommand";
      }

      public override void ResetCaptionMessageTooltip()
      {
         SetCaptionMessageTooltip(ProjectTypes.Unknown,
            FOG.Extension.Properties.Resources.DELETE_SELECTED_AREAS,
            FOG.Extension.Properties.Resources.DELETE_SELECTED_AREAS_TOOLTIP,
            FOG.Extension.Properties.Resources.DELETE_SELECTED_AREAS);
      }

      protected override void ValidateDemoMode(DemoModeUsage demoMode)
      {
         if (demoMode == DemoModeUsage.Forbidden)
         {
            return;
         }

         base.ValidateDemoMode(demoMode);
      }

      protected override void OnClicked()
      {
         try
         {
            var eraser = new SelectedCatchmentsEraser {Structure = CurrentProject.Structure, Context = Context};
            eraser.DeleteSelected();
         }
         catch (Exception error)
         {
            Context.ShowUnknownErrorMessage(error);
         }
      }

      protected override bool IsEnabled()
      {
         if (!base.IsEnabled())
         {
            return false;
         }

         // Uses the same targets as GetTargetRunoffTypes: an area type counts only if it is in
         // SelectedGroup and either nothing is selected or it is the selected item. Every group of
         // RunoffAreaTypes is scanned, so the type must also appear in one of them.
         return Extension.Editor.IsEditingCurrentProject && CurrentProject.Structure.RunoffAreaTypes.Any(group => group.Any(areaType =>
         {
            if (areaType != null && CurrentProject.Structure.RunoffAreaTypes.SelectedGroup.Contains(areaType))
            {
               if (CurrentProject.Structure.RunoffAreaTypes.SelectedItem == null || CurrentProject.Structure.RunoffAreaTypes.SelectedItem == areaType)
               {
                  if (areaType.Element != null && areaType.Element.IsFeatureClass)
                  {
                     return areaType.Element.IsExistSelection;
                  }
               }
            }
            return false;
         }));
      }

      private class SelectedCatchmentsEraser
      {
         public IFogStructure Structure { get; set; }

         public ApplicationContext Context { get; set; }

         public void DeleteSelected()
         {
            var editor = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            try
            {
               editor.StartEditing();

               var runoffTypes = GetTargetRunoffTypes();
               // Several area types can point to the same element; Distinct drops repeats so each
               // element's selection is handled once.
               foreach (var element in runoffTypes.Where(areaType => areaType != null && areaType.Element != null).Select(areaType => areaType.Element).Distinct())
               {
                  if (element.IsFeatureClass && element.IsExistSelection)
                  {
                     var selectedNames = CollectSelectedItemNames(element);
                     if (selectedNames.Count > 0)
                     {
                        var layer = element.ESRIFeatureLayer;
                        Structure.Catchment.DeleteCatchments(selectedNames);

                        //Clear project selection:
                        Context.DefaultMapContext.ClearSelection(layer);
                        Context.DefaultMapContext.Refresh(layer);
                     }
                  }
               }

               editor.StopEditing(FOG.Extension.Properties.Resources.DELETE_SELECTED_AREAS);
            }
            catch (Exception)
            {
               editor.AbortEditing();
               throw;
            }
         }

         /// <summary>
         /// Reads only the key field of the selected rows through a selection cursor on the
         /// element's layer. Each key value and its ObjectID become a group object name. The query
         /// filter is released as a COM object after the cursor's using block.
         /// </summary>
         private static IFogGroupObjectNamesList CollectSelectedItemNames(IFogElement areaElement)
         {
            var featureLayer = areaElement.ESRIFeatureLayer;
            var objectGroup = areaElement.FogObjectGroup;

            var names = new FogGroupObjectNamesList();

            var keyField = areaElement.Fields.IDField;
            var queryFilter = GdbUtils.CreateQueryFilter(
               FOGCursor.MakeFieldsList(areaElement, true, false, keyField.InternalName), string.Empty);
            using (var selectedCursor = FOGCursor.MakeSearchCursor(featureLayer, queryFilter, true, CursorOptions.Selected))
            {
               foreach (var row in selectedCursor.Rows)
               {
                  var name = areaElement.GetRowValue<string>(row, keyField.InternalName);
                  var fogName = objectGroup.CreateObjectName(name, row.OID);
                  names.Add(fogName);
               }
            }

            CommonUtils.ReleaseComObject(queryFilter);

            return names;
         }

         private IEnumerable<IFogRunoffSourceAreaType> GetTargetRunoffTypes()
         {
            var selectedAreaType = Structure.RunoffAreaTypes.SelectedItem;
            // A selected single area type takes precedence; otherwise every type in the selected
            // group is targeted.
            if (selectedAreaType != null) return new[] {selectedAreaType};
            return Structure.RunoffAreaTypes.SelectedGroup;
         }
      }
   }
}
