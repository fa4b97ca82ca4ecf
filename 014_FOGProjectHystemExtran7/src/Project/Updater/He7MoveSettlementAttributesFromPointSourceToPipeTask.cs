/*
 * Moves the Siedlungstyp value from Einzeleinleiter point sources onto Haltung pipes, but only
 * when the database version before the update was below 15 or unknown. Point sources with Herkunft
 * = 1 and a connected pipe give that pipe its type. The polygon areas of five area tables, linked
 * through SchmutzAnschlussobjekt, are summed per pipe, and both values are then written into the
 * pipe rows. After that, the Herkunft = 1 point sources, their Zuordnungslinie rows and the
 * Siedlungstyp field of Einzeleinleiter are removed. The per-pipe dictionary built first is the
 * state the later steps share, so their order matters.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7.Properties;
using CommonResources = FOG.Common.Properties.Resources;

namespace FOG.Project.HystemExtran7.Project.Updater
{
  internal class He7MoveSettlementAttributesFromPointSourceToPipeTask : ProjectUpdateSubTask
  {
    protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
    {
      // A null version means the previous version is unknown, so the migration runs; only a known
      // version of 15 or higher skips it.
      if (workspaceName.DatabaseVersionBeforeUpdate != null)
      {
        if (workspaceName.DatabaseVersionBeforeUpdate.Value >= 15)
        {
          return;
        }
      }

      IDictionary<string, IDataset> existingDatasets = CollectExistingDatasetNames(workspaceName.Workspace);

      IDataset pointSourceDataset;
      IDataset pipeDataset;
      IDataset assignmentLineDataset;

      string pointSourceName = "Einzeleinleiter";
      string pipeName = "Haltung";
      string assignmentLineName = "Zuordnungslinie";

      try
      {
        // All three datasets are checked before anything is read or written, so a missing one
        // leaves the workspace unchanged; the exception is caught below and logged as an error.
        if (!existingDatasets.TryGetValue(pointSourceName, out pointSourceDataset))
        {
          throw new FogValidationException(string.Format(
                                                         CommonResources.CAN_T_FIND_DATASET_TEMPLATE, pointSourceName));
        }
        if (!existingDatasets.TryGetValue(pipeName, out pipeDataset))
        {
          throw new FogValidationException(string.Format(
                                                         CommonResources.CAN_T_FIND_DATASET_TEMPLATE, pipeName));
        }
        if (!existingDatasets.TryGetValue(assignmentLineName, out assignmentLineDataset))
        {
          throw new FogValidationException(string.Format(
                                                         CommonResources.CAN_T_FIND_DATASET_TEMPLATE, assignmentLineName));
        }

        var pointSourceTable = (ITable)pointSourceDataset;
        var pipeTable = (ITable)pipeDataset;
        var assignmentLineTable = (ITable)assignmentLineDataset;

        int settlementTypeFieldIndex = GetSettlementTypeFieldIndex(pointSourceTable);
        // DeleteField removes this field at the end of a successful run, so a second run over the
        // same database stops here.
        if (settlementTypeFieldIndex < 0)
        {
          return;
        }

        // Keys are pipe names; at this point every entry has SettlementArea 0.
        IDictionary<string, SettlementTypeAttributes> dictionary = GetSettlementTypeAttributesForPipes(pointSourceTable, settlementTypeFieldIndex);

        var areaTableNames = new List<string>();
        areaTableNames.Add("Gebaeudeflaeche");
        areaTableNames.Add("Strassenflaeche");
        areaTableNames.Add("Gruenflaeche");
        areaTableNames.Add("Gewaesserflaeche");
        areaTableNames.Add("Neubauflachen");

        // Each area table must exist, but one that lacks the SchmutzAnschlussobjekt field is
        // skipped silently inside AddAreasToAttributes.
        foreach (string name in areaTableNames)
        {
          IDataset dataset;
          if (!existingDatasets.TryGetValue(name, out dataset))
          {
            throw new FogValidationException(string.Format(
                                                           CommonResources.CAN_T_FIND_DATASET_TEMPLATE, name));
          }
          var table = (ITable)dataset;
          AddAreasToAttributes(table, dictionary);
        }

        // Pipes are written before the point sources are deleted; a validation error raised by the
        // deletion step is logged, but this catch does not revert the pipe updates already made.
        TransferSettlementTypAttributesToPipes(pipeTable, dictionary);

        DeleteSettlementTypePointSources(pointSourceTable, assignmentLineTable);
        // The field index was taken before the rows were deleted; the field itself is removed
        // last.
        DeleteField(pointSourceTable, settlementTypeFieldIndex);
      }
      catch (FogValidationException egal)
      {
        Log.AddEntry(TaskName, egal.Message, EventType.Error);
      }
    }

    /// <summary>
    /// Builds the per-pipe dictionary from point sources with Herkunft = 1 and a non-null
    /// Anschlussobjekt. The type becomes null when the value is null or empty, and rows with an
    /// empty pipe name are skipped. When several such rows name the same pipe, the first one read
    /// is kept and a warning is logged for each further row.
    /// </summary>
    private IDictionary<string, SettlementTypeAttributes> GetSettlementTypeAttributesForPipes(ITable pointSourceTable,
      int settlementTypeIndex)
    {
      string originFieldName = "Herkunft";
      string referencedPipe = "Anschlussobjekt";
      var dictionary = new Dictionary<string, SettlementTypeAttributes>();

      // Herkunft is used only inside the where clause, so only its presence is checked.
      if (pointSourceTable.FindField(originFieldName) < 0)
      {
        throw new FogValidationException(string.Format(
                                                       CommonResources.CANT_FIND_FIELD, originFieldName, "Einzeleinleiter"));
      }
      int referencedPipeIndex = pointSourceTable.FindField(referencedPipe);
      if (referencedPipeIndex < 0)
      {
        throw new FogValidationException(string.Format(
                                                       CommonResources.CANT_FIND_FIELD, referencedPipe, "Einzeleinleiter"));
      }

      string settlementTypePointSource = originFieldName + " = 1";
      string queryFilterExpression = referencedPipe + " IS NOT NULL";
      string querystring = FogQueryConstructor.And(settlementTypePointSource, queryFilterExpression);
      IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, querystring);

      using (var cursor = FOGCursor.MakeSearchCursor(pointSourceTable, queryFilter))
      {
        foreach (IRow row in cursor.Rows)
        {
          string settlementType = CommonUtils.IsNull(row.Value[settlementTypeIndex])
                                    ? null
                                    : (string)row.Value[settlementTypeIndex];
          if (settlementType == string.Empty)
          {
            settlementType = null;
          }
          string pipeId = (string)row.Value[referencedPipeIndex];
          if (pipeId == string.Empty)
          {
            continue;
          }
          if (dictionary.ContainsKey(pipeId))
          {
            Log.AddEntry(TaskName, string.Format(Resources.PIPE_HAS_MORE_THAN_ONE_POINT_SOURCE_OF_TYPE_SETTLEMENTTYPE_ASSIGNED, pipeId), EventType.Warning);
            continue;
          }
          var attributes = new SettlementTypeAttributes
            {
              SettlementType = settlementType,
              SettlementArea = 0
            };
          dictionary.Add(pipeId, attributes);
        }
      }
      return dictionary;
    }

    /// <summary>
    /// Adds each feature's polygon area to the entry of the pipe named in SchmutzAnschlussobjekt,
    /// creating a typeless entry for pipes without a point source. The dictionary is shared across
    /// calls, so two features of 300 and 200 for one pipe, even from different tables, sum to 500.
    /// </summary>
    private void AddAreasToAttributes(ITable areaTable, IDictionary<string, SettlementTypeAttributes> dictionary)
    {
      string connectionObjectField = "SchmutzAnschlussobjekt";
      int connectionObjectFieldIndex = areaTable.FindField(connectionObjectField);
      if (connectionObjectFieldIndex < 0)
      {
        return;
      }

      string queryString = connectionObjectField + " IS NOT NULL";
      IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, queryString);

      using (FOGCursor cursor = FOGCursor.MakeSearchCursor(areaTable, queryFilter))
      {
        foreach (IFeature feature in cursor.Features)
        {
          string id = (string)feature.Value[connectionObjectFieldIndex];
          // The shape is cast to IArea, so the table is expected to hold area features.
          double area = ((ESRI.ArcGIS.Geometry.IArea)feature.Shape).Area;
          if (!dictionary.ContainsKey(id))
          {
            dictionary.Add(id, new SettlementTypeAttributes { SettlementType = null, SettlementArea = 0 });
          }
          dictionary[id].SettlementArea += area;
        }
      }
    }

    /// <summary>
    /// Writes the collected values into every Haltung row whose Name is a dictionary key. All four
    /// fields must exist; otherwise a FogValidationException is thrown before any row is changed.
    /// </summary>
    private void TransferSettlementTypAttributesToPipes(ITable pipeTable, IDictionary<string, SettlementTypeAttributes> dictionary)
    {
      string settlementTypeFieldName = "Siedlungstyp";
      string pipeIdFieldName = "Name";
      string impermeableAreaFieldName = "TW_Einzugsgebiet";
      string impermeableAreaSetByUserFieldName = "TW_Einzugsgebiet_individuell";

      int settlementTypeIndex = pipeTable.FindField(settlementTypeFieldName);
      if (settlementTypeIndex < 0)
      {
        throw new FogValidationException(string.Format(CommonResources.CANT_FIND_FIELD, settlementTypeFieldName, "Haltung"));
      }
      int idFieldIndex = pipeTable.FindField(pipeIdFieldName);
      if (idFieldIndex < 0)
      {
        throw new FogValidationException(string.Format(CommonResources.CANT_FIND_FIELD, pipeIdFieldName, "Haltung"));
      }
      int impermeableAreaIndex = pipeTable.FindField(impermeableAreaFieldName);
      if (impermeableAreaIndex < 0)
      {
        throw new FogValidationException(string.Format(CommonResources.CANT_FIND_FIELD, impermeableAreaFieldName, "Haltung"));
      }
      int impermeableAreaSetByUserIndex = pipeTable.FindField(impermeableAreaSetByUserFieldName);
      if (impermeableAreaSetByUserIndex < 0)
      {
        throw new FogValidationException(string.Format(CommonResources.CANT_FIND_FIELD, impermeableAreaSetByUserFieldName, "Haltung"));
      }
      // A null filter makes the update cursor visit every pipe row.
      using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(pipeTable, null))
      {
        foreach (IRow row in cursor.Rows)
        {
          string id = ((object)row.Value[idFieldIndex]).ToString();
          if (dictionary.ContainsKey(id))
          {
            string settlementType = dictionary[id].SettlementType;
            // A null or empty type leaves the pipe's existing Siedlungstyp untouched.
            if (!string.IsNullOrEmpty(settlementType))
            {
              row.Value[settlementTypeIndex] = settlementType;
            }
            double area = dictionary[id].SettlementArea;
            // Only a positive sum is written. It is multiplied by 0.0001, so 500 becomes 0.05, and
            // TW_Einzugsgebiet_individuell is set to 1.
            if (area > 0)
            {
              row.Value[impermeableAreaIndex] = area * 0.0001;
              row.Value[impermeableAreaSetByUserIndex] = (short)1;
            }
            // Every matched pipe is stored, even when neither value was written.
            cursor.UpdateCurrent();
          }
        }
      }
    }

    /// <summary>
    /// Deletes every Einzeleinleiter row with Herkunft = 1, including rows without Anschlussobjekt
    /// that never entered the dictionary. It then deletes the Zuordnungslinie rows whose Layer_von
    /// is Einzeleinleiter and whose Name_Objekt_von is one of the deleted names.
    /// </summary>
    private void DeleteSettlementTypePointSources(ITable pointSourceTable, ITable assignmentLineTable)
    {
      const string idField = "Name";
      string originFieldName = "Herkunft";
      if (pointSourceTable.FindField(originFieldName) < 0)
      {
        throw new FogValidationException(string.Format(CommonResources.CANT_FIND_FIELD, originFieldName, "Einzeleinleiter"));
      }
      int idFieldIndex = pointSourceTable.FindField(idField);
      if (idFieldIndex < 0)
      {
        throw new FogValidationException(string.Format(CommonResources.CANT_FIND_FIELD, idField, "Einzeleinleiter"));
      }
      string queryString = FogQueryConstructor.FieldEquals(originFieldName, 1);
      IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, queryString);

      // Names are read before the delete, because afterwards the rows no longer exist to supply
      // them.
      var ids = new List<string>();
      using (var cursor = FOGCursor.MakeSearchCursor(pointSourceTable, queryFilter, true))
      {
        ids.AddRange(cursor.Rows.Select(row => (string)row.Value[idFieldIndex]));
      }
      pointSourceTable.DeleteSearchedRows(queryFilter);

      // With no deleted point sources there is no name list to filter by, so the assignment lines
      // are left alone.
      if (ids.Count == 0)
      {
        return;
      }

      string layerFieldName = "Layer_von";
      string refIdFieldName = "Name_Objekt_von";
      string layerQueryString = FogQueryConstructor.FieldEquals(layerFieldName, "Einzeleinleiter");
      string idQueryString = FogQueryConstructor.IdFieldInList(refIdFieldName, ids);
      string querystring = FogQueryConstructor.And(layerQueryString, idQueryString);
      IQueryFilter assignmentQueryFilter = GdbUtils.CreateQueryFilter(string.Empty, querystring);
      assignmentLineTable.DeleteSearchedRows(assignmentQueryFilter);
    }

    /// <summary>
    /// Returns a negative index when Einzeleinleiter has no Siedlungstyp field, which DoPerform
    /// treats as nothing to migrate.
    /// </summary>
    private int GetSettlementTypeFieldIndex(ITable pointSourceTable)
    {
      string settlementTypeFieldName = "Siedlungstyp";
      int settlementTypeIndex = pointSourceTable.FindField(settlementTypeFieldName);
      return settlementTypeIndex;
    }

    public override string TaskName
    {
      get
      {
        return Resources.TRANSFER_SETTLEMENT_TYPE_CONCEPT_FROM_POINT_SOURCE_TO_PIPE;
      }
    }

    /// <summary>
    /// One entry per pipe name: the type from its point source, or null, plus the area summed from
    /// the area tables, starting at 0.
    /// </summary>
    private class SettlementTypeAttributes
    {
      public string SettlementType { get; set; }
      public double SettlementArea { get; set; }
    }
  }
}
