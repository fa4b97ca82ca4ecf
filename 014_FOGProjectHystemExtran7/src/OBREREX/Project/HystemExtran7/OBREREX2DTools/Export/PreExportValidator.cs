/*
 * Checks model tables before export, collecting errors and warnings into two message lists and
 * showing them in one dialog. Validate first resets both lists. It then runs its checks in a fixed
 * order: inlet links to coupled manholes, building links to 2D buildings, scans of the four land
 * layers and of control sections, inlets without a manhole, segment class types on breaklines and
 * boundaries, and control section names. GetAllValues also reports empty, duplicate or
 * space-containing values as errors when it reads an ID field. The helpers write into the lists
 * that Validate creates, so they depend on running inside it. Only errors make validation fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.HystemExtran7.Properties;
using FOG.Common.UI;


namespace FOG.Project.HystemExtran7.FOG2DTools.Export
{
  class PreExportValidator
  {
    
    public PreExportValidator(IFogStructure structure)
    {
      m_structure = structure;
      m_appContext = new ApplicationContext(m_structure.Application);
    }


    public bool Validate()
    {
      // New lists on each call keep messages from a previous run from piling up, and every check
      // below adds to these fields.
      m_errors   = new FogSimpleMessages();
      m_warnings = new FogSimpleMessages();

      // Only manholes with Coupling2D set are read, so a link to an existing but uncoupled manhole
      // also counts as missing.
      IFogElement elemManholes = m_structure["Manhole"];
      string fields = FogQueryConstructor.MakeFieldsList(elemManholes, true, 
        false, "ManholeID", "Coupling2D");
      string filterText = FogQueryConstructor.FieldIsTrue(elemManholes, 
        "Coupling2D");
      var manholeIDs = GetAllValues(elemManholes, "ManholeID",
        GdbUtils.CreateQueryFilter(fields, filterText));

      IFogElement elemInlets = m_structure["Inlets"];
      // The map is discarded at once, so this scan contributes only the ID-field errors that
      // GetAllValues raises.
      var inletIDs = GetAllValues(elemInlets); inletIDs.Clear();

      // Groups inlet OIDs by the manhole they name. For example, inlets 4 and 9 both naming MH1
      // give MH1 -> [4, 9], which yields two errors if MH1 is not coupled. Empty links are skipped
      // here and handled as warnings later.
      var mhConnection2inlets = GetAllValues(elemInlets, "ManholeConnection");
      foreach (var mhConnection in mhConnection2inlets)
      {
        if (manholeIDs.ContainsKey(mhConnection.Key))
          continue;

        foreach (var inletOID in mhConnection.Value)
        {
          m_errors.Add(string.Format(
            Resources.COUPLING_MANHOLE_REFERENCE_IN_INLET_DOES_NOT_EXIST,
            inletOID, mhConnection.Key
            ));
        }
      }
      mhConnection2inlets.Clear();
      manholeIDs.Clear();

      var element2D  = m_structure["Buildings"];
      var elem2DIDs  = GetAllValues(element2D);
      IFogElement elemBuilding = m_structure["Building"];
      fields     = FogQueryConstructor.MakeFieldsList(elemBuilding, true,
        false, "Name", "RunoffGeneration2D", "Runoff2DToBuilding");
      filterText = FogQueryConstructor.FieldIsTrue(elemBuilding,
        "RunoffGeneration2D");
      // Keys are the 2D building referenced by each runoff-generating building, and the values are
      // the OIDs of the buildings that reference it.
      var runoff2Buildings = GetAllValues(elemBuilding, 
        "Runoff2DToBuilding", GdbUtils.CreateQueryFilter(fields, filterText));
      foreach (var runoff2Building in runoff2Buildings)
      {
        if (elem2DIDs.ContainsKey(runoff2Building.Key))
          continue;

        foreach (var buildingOID in runoff2Building.Value)
        {
          m_errors.Add(string.Format(
            Resources.BUILDING_2D_REFERENCE_IN_BUILDING_DOES_NOT_EXIST,
            buildingOID, runoff2Building.Key));
        }
      }
      runoff2Buildings.Clear();
      elem2DIDs.Clear();

      var layerIDs = new List<String>();
      layerIDs.Add("Building");
      layerIDs.Add("Road");
      layerIDs.Add("Green");
      layerIDs.Add("Water");
      // Each result is cleared immediately, so this loop only adds errors that GetAllValues
      // reports when Name is the layer's ID field.
      foreach (var layerID in layerIDs)
      {
        IFogElement element = m_structure[layerID];
        filterText = FogQueryConstructor.FieldIsTrue(element,
          "RunoffGeneration2D");
        fields     = FogQueryConstructor.MakeFieldsList(element, true, 
          false, 
          "Name", "RunoffGeneration2D");
        var foundIDs = GetAllValues(element, "Name",
          GdbUtils.CreateQueryFilter(fields, filterText));
        foundIDs.Clear();
      }

      IFogElement boundaries = m_structure["ControlSections"];
      // This scan exists only for its ID checks: a nameless, duplicate or space-containing control
      // section ID becomes an error.
      var controlSectionIDs = GetAllValues(boundaries);
      controlSectionIDs.Clear();

      
      MakeUnassignedInletsWarnings();

      MakeWrongSegmentclassTypeErrors(
        "Breaklines",
        "SegmentClass",
        Resources.SEGMENT_CLASS_ASSIGNED_TO_BREAKLINE_MUST_BE_OF_TYPE_OVERFLOW_HEIGHT,
        new EHe7BoundaryConditionType[1]
        {
          EHe7BoundaryConditionType.OverflowHeight,
        });

      MakeWrongSegmentclassTypeErrors(
        "Boundaries",
        "SegmentClass",
        Resources.SEGMENT_CLASS_ASSIGNED_TO_MODEL_BOUNDARY_MUST_BE_OF_TYPE_OVERFLOWHEIGHT_OR_WATERLEVEL,
        new EHe7BoundaryConditionType[3]
        {
          EHe7BoundaryConditionType.OverflowHeight,
          EHe7BoundaryConditionType.ConstantWaterLevel,
          EHe7BoundaryConditionType.WaterlevelTimeSeries
        });

      MakeUnallowedControllSectionNameErrors();


      // Past the 1000-line cap, the dialog gets an extra message saying that only the first lines
      // are shown.
      int msgCount = (m_errors.Count + m_warnings.Count);
      if (msgCount > 0)
      {
        using (var warningForm = new DetailedWarningForm())
        {
          warningForm.Buttons            = System.Windows.Forms.MessageBoxButtons.OK;
          warningForm.MaxMessageLinesCount = MAX_MESSAGE_LINES_COUNT;
          warningForm.Errors             = m_errors.ToList();
          warningForm.Warnings           = m_warnings.ToList();
          if (msgCount > MAX_MESSAGE_LINES_COUNT)
          {
            warningForm.Message = string.Format(
              Resources.DIALOG_ONLY_SHOWS_FIRST_N_ERRORS,
              msgCount, MAX_MESSAGE_LINES_COUNT);
          }
          warningForm.ShowDialog(m_structure.Project.OwnerHWnd);
        }
      }

      // Warnings are displayed but never block export.
      return m_errors.Count == 0;
    }


    /// <summary>
    /// Maps each non-empty value of a field to the OIDs of the rows that carry it. By default it
    /// reads the element's ID field with no where clause. Problems with values are reported only
    /// when that field is the ID field.
    /// </summary>
    Dictionary<string, List<int>> GetAllValues(
      IFogElement element,
      string internalFieldName = null,
      IQueryFilter filter = null)
    {
      var idToOidsMap = new Dictionary<string, List<int>>();

      if (internalFieldName == null)
      {
        internalFieldName = element.Fields.IDField.InternalName;
      }
      bool isIDField = (internalFieldName == element.Fields.IDField.InternalName);
      if (filter == null)
      {
        string fields = FogQueryConstructor.MakeFieldsList(
          element, true, false, internalFieldName);
        filter = GdbUtils.CreateQueryFilter(fields, string.Empty);
      }

      using (var cursor = 
        FOGCursor.MakeSearchCursor(element, filter, true))
      {
        foreach (IRow row in cursor.Rows)
        {
          string name = element.GetRowValue<string>(row, internalFieldName);
          // Empty values never enter the map. They are silently skipped unless the field is the ID
          // field.
          if (String.IsNullOrEmpty(name))
          {
            if (isIDField)
            {
              m_errors.Add(string.Format(
                Resources.ROW_WITH_NO_NAME_FOUND_IN_TABLE_AT_OID,
                element.DBName, row.OID));
            }
            continue;
          }
          // One error for each extra occurrence: three rows named A give two errors and the map A
          // -> [oid1, oid2, oid3].
          if (idToOidsMap.ContainsKey(name))
          {
            if (isIDField)
            {
              m_errors.Add(string.Format(
                Resources.DUPLICATE_NAME_FOUND_IN_TABLE,
                name, element.DBName));
            }
            idToOidsMap[name].Add(row.OID);
            continue;
          }
          idToOidsMap.Add(name, new List<int>() 
            {
              row.OID
            });

          // The whitespace test runs only on the first occurrence of a name, because duplicates
          // jump out with continue above.
          if (isIDField && name.Any(x => char.IsWhiteSpace(x)))
          {
            m_errors.Add(string.Format(
              Resources.ROW_WITH_SPACES_FOUND_IN_TABLE_AT_OID,
              name, element.DBName, row.OID));
          }
        }
      }
      return idToOidsMap;
    }

    void MakeUnassignedInletsWarnings()
    {
      IFogElement elemInlets = m_structure["Inlets"];
      // Selects inlets whose manhole link is null or empty and warns once per inlet, naming it by
      // InletID.
      string filterText = FogQueryConstructor.FieldIsNullOrEmpty(elemInlets,
        "ManholeConnection");
      string fields = FogQueryConstructor.MakeFieldsList(elemInlets, true,
        false, "InletID", "ManholeConnection");
      IQueryFilter filter = GdbUtils.CreateQueryFilter(fields, filterText);

      using (var cursor = FOGCursor.MakeSearchCursor(elemInlets, filter, true))
      {
        foreach (IRow row in cursor.Rows)
        {
          string inletId = elemInlets.GetRowValue<string>(row, "InletID");
          m_warnings.Add(string.Format(
            Resources.WARNING_INLET_NOT_ASSIGNED_TO_MANHOLE_WILL_BE_IGNORED_TEMPLATE,
            inletId));
        }
      }
    }


    /// <summary>
    /// Works in two stages. It first collects the IDs of segment classes whose Type is neither
    /// allowed nor unset. It then reports every target row whose segment class field refers to one
    /// of those IDs, naming the row by its ID field.
    /// </summary>
    void MakeWrongSegmentclassTypeErrors(string targetElementName,
      string segmentClassFieldName, string messageTemplate,
      params EHe7BoundaryConditionType[] allowedBoundaryConditionTypes)
    {
      IFogElement segmentClass = m_structure["SegmentClass"];
      var filters = new List<string>();
      foreach (EHe7BoundaryConditionType allowedBoundaryConditionType in
        allowedBoundaryConditionTypes)
      {
        var allowedType = (int)allowedBoundaryConditionType;
        string allowConditionFilter = FogQueryConstructor.FieldEquals(
          segmentClass, "Type", allowedType);
        filters.Add(allowConditionFilter);
      }
      // Adding the null test to the OR means a class with no Type set is never flagged.
      filters.Add(FogQueryConstructor.FieldIsNull(segmentClass, "Type"));

      string filterText = FogQueryConstructor.Not(
        FogQueryConstructor.Or(filters.ToArray()));

      var    filter     = GdbUtils.CreateQueryFilter(string.Empty, 
        filterText);
      var    wrongSegClassIds = new HashSet<int>();
      using (var cursor = FOGCursor.MakeSearchCursor(segmentClass, 
        filter, true))
      {
        foreach (IRow row in cursor.Rows)
        {
          var optionalId = segmentClass.GetNullableRowValue<int>(
            row, "ID");
          // Segment classes without an ID cannot be referenced and are ignored.
          if (optionalId.HasValue)
          {
            wrongSegClassIds.Add(optionalId.Value);
          }
        }
      }
      // With no wrong classes, the target query is skipped entirely, which also avoids building an
      // empty list filter.
      if (!wrongSegClassIds.Any())
        return;

      IFogElement target = m_structure[targetElementName];
      filterText = FogQueryConstructor.FieldInList(target,
        segmentClassFieldName, wrongSegClassIds);
      filter     = GdbUtils.CreateQueryFilter(string.Empty, filterText);
      using (var cursor = FOGCursor.MakeSearchCursor(target, filter, true))
      {
        foreach (IRow row in cursor.Rows)
        {
          string name = target.GetRowValue<string>(row, 
            target.Fields.IDFieldName);
          m_errors.Add(string.Format(messageTemplate, name));
        }
      }
    }

    /// <summary>
    /// Validates control section names
    /// </summary>
    void MakeUnallowedControllSectionNameErrors()
    {
      IFogElement elemControlSection = m_structure["ControlSections"];
      using (var cursor = FOGCursor.MakeSearchCursor(elemControlSection, 
        default(IQueryFilter), true))
      {
        foreach (IRow row in cursor.Rows)
        {
          // A null name is not reported here. A name with any disallowed character yields exactly
          // one error, whatever the number of bad characters.
          string controlSectionName = elemControlSection.GetRowValue<string>(
            row, "ControlSectionID");
          bool hasIllegalChars = controlSectionName != null && controlSectionName.Any(
            x => !CharacterValidForTableName(x));
          if (hasIllegalChars)
          {
            m_errors.Add(string.Format(
              Resources.CONTROL_SECTION_NAME_ERROR_MESSAGE_TEMPLATE,
              controlSectionName));
          }
        }
      }
    }


    /// <summary>
    /// Accepts only an underscore, ASCII letters and ASCII digits. For example, 'k', 'Q' and '7'
    /// pass, while '-', ' ' and 'é' fail.
    /// </summary>
    bool CharacterValidForTableName(char x)
    {
      if (x == '_')
        return true;

      // The negated out-of-range test is true exactly when x lies within 'a'..'z' or 'A'..'Z'.
      if (!(('z' < x || x < 'a') && ('Z' < x || x < 'A')))
        return true;

      if (!(('9' < x || x < '0')))
        return true;

      return false;
    }

    readonly IFogStructure       m_structure;
    readonly ApplicationContext  m_appContext;
    /// <summary>
    /// Created fresh by each Validate call and filled by the helper methods.
    /// </summary>
    IFogSimpleMessages  m_errors;
    IFogSimpleMessages  m_warnings;

    /// <summary>
    /// Limits the number of message lines the dialog is given to show.
    /// </summary>
    const int MAX_MESSAGE_LINES_COUNT = 1000;
  }
}
