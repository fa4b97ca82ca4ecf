/*
 * Recomputes the slope of pipe features from their from-level, to-level and length inside one
 * workspace edit operation. It covers the selected pipes or, when nothing is selected, every pipe
 * of the layer. OnClicked first checks that the pipe element has a usable slope field. It then
 * walks an update cursor limited to the needed fields, rewrites only slopes whose value changes
 * and advances a status bar progress bar once per row. After the edit is stopped, the collected
 * pipe ids go to the object group and profile network values are reloaded; any exception aborts
 * the edit instead, and the layer is redrawn either way.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Design
{
  [Guid("9ED99D87-2402-4b9b-A229-5C7DC0605ADA")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("FOG.Extension.Network.ToolBarDesign.RecalculateSlopeCommand")]
  [ComVisible(true)]
  public sealed class RecalculateSlopeCommand : FogMxCommand
  {
    public RecalculateSlopeCommand(): base()
    {
      this.BitmapName = "FOG.Extension.Network.Design.res.RecalculateSlopeCommand.bmp";
      ResetCategory();
      // Values for caption, tooltip, and message are retrieved from the resource file.
      ResetCaptionMessageTooltip();
      m_commandName = "FOGDesign_RecalculateSlopeCommand";
    }

    public override void ResetCaptionMessageTooltip()
    {
      // Values for caption, tooltip, and message are retrieved from the resource file.
      SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, new String[] { FOG.Extension.Properties.Resources.RECALCULATE_SLOPE_COMMAND });
    }

    protected override void OnClicked()
    {
      FOG.Interfaces.IFogElement element = CurrentProject.Structure[Interfaces.StructureConstants.Pipes.ELEMENT_NAME];
      FOG.Interfaces.IFogField slopeField = element.Fields[Interfaces.StructureConstants.Pipes.SLOPE];
      // A missing field or a negative ESRIIndex means the slope cannot be stored, so the command
      // warns and returns before any edit starts and without refreshing the layer.
      if (slopeField == null || slopeField.ESRIIndex < 0) // Recalcualte slope requires this field, make sure it exists for this projecttype!
      {
        base.Context.ShowWarningMessage(FOG.Extension.Properties.Resources.PROJECT_DOESNT_SUPPORT_SLOPES);
        return;
      }
      ESRI.ArcGIS.Carto.IFeatureLayer layer = element.ESRIFeatureLayer;
      Common.FogWorkspaceEditingOperation editing = Common.FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);
      try
      {
        editing.StartEditing();
        int selectedCount = Common.CartoUtils.GetSelectedFeatureCount(layer);
        using (Common.ProgressBars.ArcMapStatusBarProgressBar progress = new Common.ProgressBars.ArcMapStatusBarProgressBar(base.Context.Application.StatusBar))
        {
          // The progress total follows the same choice as the cursor: with 3 selected pipes it is
          // 3 steps, with none selected it is the element's whole FeatureCount.
          progress.Initialize(FOG.Extension.Properties.Resources.RECALCULATE_SLOPE_COMMAND + "...", (double)((selectedCount > 0) ? selectedCount : element.FeatureCount));
          FOG.Interfaces.IFogField fromLevelField = element.Fields[Interfaces.StructureConstants.Pipes.FROM_LEVEL];
          FOG.Interfaces.IFogField toLevelField = element.Fields[Interfaces.StructureConstants.Pipes.TO_LEVEL];
          FOG.Interfaces.IFogField lengthField = element.Fields[Interfaces.StructureConstants.Pipes.LENGTH];
          // Only the OID, pipe id, both levels, length and slope are fetched, and the empty where
          // clause adds no attribute condition.
          ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter = Common.GdbUtils.CreateQueryFilter(Common.FOGCursor.MakeFieldsList(new string[] { element.Fields.OIDFieldName, element.Fields[Interfaces.StructureConstants.Pipes.PIPE_ID].ESRIName, fromLevelField.ESRIName, toLevelField.ESRIName, lengthField.ESRIName, slopeField.ESRIName }), String.Empty);
          System.Collections.Generic.HashSet<string> objectIds = new System.Collections.Generic.HashSet<string>();
          Interfaces.CursorOptions cursorOptions = (selectedCount > 0) ? Interfaces.CursorOptions.Selected : Interfaces.CursorOptions.All;
          using (Common.FOGCursor cursor = Common.FOGCursor.MakeUpdateCursor(layer, queryFilter, cursorOptions))
          {
            foreach (ESRI.ArcGIS.Geodatabase.IRow currentRow in cursor.Rows)
            {
              // Pipe ids are gathered for every visited row, changed or not; a row whose pipe id
              // is not a string is left out of the set.
              string objectId = element.GetRowValue(currentRow, Interfaces.StructureConstants.Pipes.PIPE_ID) as string;
              if (objectId != null && !objectIds.Contains(objectId))
                objectIds.Add(objectId);
              double fromLevel = FOG.Common.FogValuesConverter.ToDouble(Common.GdbUtils.GetRowValue(currentRow, fromLevelField.ESRIIndex));
              double toLevel = FOG.Common.FogValuesConverter.ToDouble(Common.GdbUtils.GetRowValue(currentRow, toLevelField.ESRIIndex));
              double length = FOG.Common.FogValuesConverter.ToDouble(Common.GdbUtils.GetRowValue(currentRow, lengthField.ESRIIndex));
              double currentSlopeInFormattedUnits = FOG.Common.FogValuesConverter.ToDouble(Common.GdbUtils.GetRowValue(currentRow, slopeField.ESRIIndex));
              // double.MinValue is the no-value marker here: the slope is computed only when all
              // three inputs differ from it, otherwise the new slope stays at the marker.
              double newSlopeInFormattedUnits = double.MinValue;
              if (fromLevel != double.MinValue && double.MinValue != toLevel && length != double.MinValue)
                newSlopeInFormattedUnits = this.CurrentProject.Structure.Network.CalculateSlopeInFormattedUnits(Convert.ToDouble(fromLevel), Convert.ToDouble(toLevel), Convert.ToDouble(length));
              // A row is written only when its slope differs. Example: a stored 2.0 with a missing
              // length gives the marker, which differs, so the slope is set to null; a stored
              // marker with a missing input compares equal and the row is left untouched.
              if (currentSlopeInFormattedUnits != newSlopeInFormattedUnits)
              {
                double? valueToSet = (newSlopeInFormattedUnits == double.MinValue) ? (double?)null : newSlopeInFormattedUnits;
                Common.GdbUtils.SetRowValue(currentRow, slopeField.ESRIIndex, valueToSet);
                cursor.UpdateCurrent();
              }
              progress.Step();
            }
          }
          Common.CommonUtils.ReleaseComObject(queryFilter);
          // The object group and profile updates run only after StopEditing returns; an exception
          // anywhere earlier skips them and goes to the abort path.
          editing.StopEditing(FOG.Extension.Properties.Resources.RECALCULATE_SLOPE_COMMAND);
          element.FogObjectGroup.UpdateObjectsByFeatures(objectIds);
          this.Extension.ProfileManager.ReloadProfileNetworkValues();
        }
      }
      catch (Exception exp)
      {
        // Any failure rolls back the whole edit, so no pipe keeps a partly written slope; the
        // exception is shown to the user.
        editing.AbortEditing();
        Context.ShowUnknownErrorMessage(exp);
      }
      finally
      {
        // The layer is refreshed after both success and failure, so the map shows its current
        // state.
        Context.DefaultMapContext.Refresh(layer, true);
      }
    }

    protected override bool IsEnabled()
    {
      // The command is available only while the current project is being edited.
      return base.IsEnabled() && Extension.Editor.IsEditingCurrentProject;
    }
  }
}
