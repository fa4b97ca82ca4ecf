/*
 * Deletes the connection points that belong to the current selection. It first collects the ID
 * values of the area rows read through the connection-point parent element's feature layer. It
 * then scans every connection point and keeps those whose ID matches one of those area IDs, or
 * whose OID is selected on the connection point layer. The kept points are deleted inside one
 * workspace edit operation. After that, the feature class extent is updated, the layer selection
 * is cleared and the map is redrawn. The command is enabled only while the current project is
 * being edited and either layer has a selection.
 */
using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project;

namespace Fog.Extension.Catchment
{
  public abstract class DeleteSelectedConnectionPointsCommand : FogMxCommand
  {
    protected DeleteSelectedConnectionPointsCommand()
    {
      BitmapName = "Fog.Extension.Catchment.res.DeleteSelectedConnectionPointsCommand.bmp";

      ResetCaptionMessageTooltip();
      CommandName = "Catchment_DeleteSelectedConnectionPointsCommand";
    }

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.DELETE_SELECTED_CONNECTION_POINTS);
    }

    protected override void OnClicked()
    {
      FogWorkspaceEditingOperation editor = null;

      try
      {
        // get names of all areas which is counterpart of selected connection points
        var areasNames = new HashSet<string>();
        // The area element is looked up by the parent name the catchment reports, and its ID
        // values are later compared with connection point IDs, so both sides read the ID field of
        // their own element.
        var elementAreaParent = CurrentProject.Structure.Catchment.ConnectionPointParent;
        var elementArea = CurrentProject.Structure[elementAreaParent];
        var areaIDField = elementArea.Fields.IDField;
        var queryFilterAllArea = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(elementArea, true, false, areaIDField.InternalName),
          FogQueryConstructor.FieldIsNotNull(areaIDField.ESRIName));
        // The query filter already drops null IDs, and the loop also skips empty strings; the
        // HashSet absorbs duplicate area IDs.
        using (var cursor = FOGCursor.MakeSearchCursor(elementArea.ESRIFeatureLayer, queryFilterAllArea, true, CursorOptions.All))
        {
          foreach (var row in cursor.Rows)
          {
            var connectionPointID = elementArea.GetRowValue<string>(row, areaIDField.InternalName);
            if (!string.IsNullOrEmpty(connectionPointID))
              areasNames.Add(connectionPointID);
          }
        }

        // The query filter is a COM object and is released once its cursor has been disposed.
        CommonUtils.ReleaseComObject(queryFilterAllArea);

        // get connection points id which is selected contection points or id of connection point
        // which is countperpart of selected areas
        var sharedObjectNames = new FogGroupObjectNamesList();
        var elementConnectionPoint = CurrentProject.Structure["ConnectionPoint"];
        var connectionPointFeatureLayer = elementConnectionPoint.ESRIFeatureLayer;
        // Selected OIDs go into a set so each scanned row can be tested by OID without a list
        // search.
        var selectedConnectionPoint = new HashSet<int>(CartoUtils.GetSelectedOids(connectionPointFeatureLayer));
        var idFieldOfConnectionPoint = elementConnectionPoint.Fields.IDField;
        var queryFilterConnectionPoints = GdbUtils.CreateQueryFilter(
          FOGCursor.MakeFieldsList(elementConnectionPoint, true, false, idFieldOfConnectionPoint.InternalName),
          $"{idFieldOfConnectionPoint.ESRIName} IS NOT NULL");
        
        // This cursor reads the feature class, so all connection points with a non-null ID are
        // visited, not only the selected ones. For example, with area IDs {"A"} and selected OIDs
        // {5}, the point (ID "A", OID 9) and the point (ID "B", OID 5) are both kept, while (ID
        // "B", OID 7) is not.
        using (var cursor = FOGCursor.MakeSearchCursor(elementConnectionPoint.ESRIFeatureClass, queryFilterConnectionPoints, true))
        {
          var connectionPointNameCreator = elementConnectionPoint.FogObjectGroup;
          foreach (var row in cursor.Rows)
          {
            var connectionPointID = 
              elementConnectionPoint.GetRowValue<string>(row, idFieldOfConnectionPoint.InternalName);
            if (!string.IsNullOrEmpty(connectionPointID))
              if (areasNames.Contains(connectionPointID) || selectedConnectionPoint.Contains(row.OID))
                sharedObjectNames.Add(connectionPointNameCreator.CreateObjectName(connectionPointID, row.OID));
          }
        }
        
        CommonUtils.ReleaseComObject(queryFilterConnectionPoints);

        // The edit operation starts only after both read passes have finished, so the scans run
        // outside it.
        editor = FogWorkspaceEditingOperation.Create(elementConnectionPoint.Workspace);
        editor.StartEditing();

        // Deletion, extent update, selection clearing and refresh all happen before StopEditing,
        // which names the operation with the command's resource text.
        CurrentProject.Structure.Catchment.DeleteConnectionPoints(sharedObjectNames);

        GdbUtils.UpdateFeatureClassExtent(elementConnectionPoint.ESRIFeatureClass);

        Context.DefaultMapContext.ClearSelection(connectionPointFeatureLayer);
        Context.DefaultMapContext.Refresh();
        editor.StopEditing(FOG.Extension.Properties.Resources.DELETE_SELECTED_CONNECTION_POINTS);
      }
      catch (Exception)
      {
        // The editor is still null if the failure happened before the edit operation was created,
        // and then there is nothing to abort; any exception ends here without a message.
        if (editor != null)
          editor.AbortEditing();
      }
    }

    protected override bool IsEnabled()
    {
      // The command needs a running edit session on the current project before any element checks
      // are made.
      if (!base.IsEnabled() || !Extension.Editor.IsEditingCurrentProject)
        return false;

      // the fist condition - if the element "Connection points" is absent toll is disabled
      var elementConnectionPoint = CurrentProject.Structure["ConnectionPoint"];
      if (elementConnectionPoint == null)
        return false;
      
      // the second condition - if element with areas or element wich a connection point bounds is absent toll is disabled
      var elementCatchmentArea = CurrentProject.Structure[CurrentProject.Structure.Catchment.ConnectionPointParent];
      if (elementCatchmentArea == null || !elementCatchmentArea.IsFeatureClass)
        return false;

      // A selection on either the area element or the connection point element is enough to enable
      // the command.
      return elementCatchmentArea.IsExistSelection || elementConnectionPoint.IsExistSelection;
    }
  }
}
