/*
 * Models one sewer pipe as an editable object backed by a feature, with a fixed set of stored,
 * external and calculated properties. Every write through SetValueNoValidation is stored first and
 * then cascades into dependent values: width and diameter, cross-section area, slope, rainfall
 * frequency, inflows and level status flags. Store and Reset share a re-entrancy flag and first
 * save or reset the associated pipe-loss copies before the pipe itself. Saving can also straighten
 * the geometry between its manholes, and afterwards rename assignments or rebuild connection
 * lines. Structure create and delete handlers clear or restore the pipe's own fields.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.BatchRenaming;
using FOG.Project.HystemExtran7.Catchment.Connection;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Objects;
using FOG.Project.HystemExtran7.Objects.Pipe;
using FOG.Project.HystemExtran7.Objects.Synchronization;
using FOG.Project.HystemExtran7.Properties;
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Project.HystemExtran7
{
  /// <summary>
  /// Pipe object whose property writes keep dependent values consistent and whose save also updates
  /// linked pipe losses, assignments and connection lines.
  /// </summary>
  internal sealed class He7PipeObject : He7FogObjectForGroupIntegration
  {
    /// <summary>
    /// Names of the calculated properties registered in Initialize; public so other code can
    /// address these values by name.
    /// </summary>
    public const string DISCHARGE_Q_FULL = "DischargeQFull";
    public const string FLOW_SPEED_V_FULL = "FlowSpeedVFull";
    public const string CROSS_SECTION_AREA = "CrossSectionArea";
    public const string DW_INFLOW_FROM_POINT_SOURCES = "DryWeatherInflowFromPointSources";
    public const string DW_INFLOW_FROM_SETTLEMENT_TYPE = "DryWeatherInflowFromSettlementType";
    public const string DW_TOTAL = "DryWetherInflowTotal";

    /// <summary>
    /// Created at the end of Initialize and bound to this pipe; it handles every pipe-loss copy
    /// during Store and Reset.
    /// </summary>
    private PipeLossStrategy m_pipeLossStrategy;
    /// <summary>
    /// Re-entrancy guard shared by Store and Reset: while it is set, a nested Store returns true
    /// and a nested Reset returns, both doing nothing.
    /// </summary>
    private bool m_saving;


    public He7PipeObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
      : base(parentGroup, feature, objectGroup, project)
    {
      // Registers all properties at construction, so every later GetValue or SetValue call finds
      // its property.
      Initialize();
    }

    protected override IFogObjectControl InstantiateControl()
    {
      return new He7PipeControl(this, Group.GroupName, Group.GroupFactory);
    }

    /// <summary>
    /// Instantiates properties
    /// </summary>
    private void Initialize()
    {
      // Initializing layer fields
      AddProperty(new InternalProperty("PipeID", FogObjectPropertyType.String));
      // Both manhole IDs are secondary keys pointing at the ManholeID key of the Manhole group.
      AddProperty(new SecondaryKeyProperty("FromManholeID", FogObjectPropertyType.String, "Manhole", "ManholeID"));
      AddProperty(new SecondaryKeyProperty("ToManholeID", FogObjectPropertyType.String, "Manhole", "ManholeID"));
      // The settlement type is chosen from the Name column of the Subcatchments lookup table.
      AddProperty(new InternalProperty("SettlementTypeId", FogObjectPropertyType.Field) { LookupTable = new PropertyLookupTable("Subcatchments", "Name") });
      AddProperty(new InternalProperty("Type", FogObjectPropertyType.String));
      AddProperty(new InternalProperty("FromLevel", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("FromStatus", FogObjectPropertyType.Boolean));
      AddProperty(new InternalProperty("ToLevel", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("ToStatus", FogObjectPropertyType.Boolean));
      AddProperty(new InternalProperty("Diameter", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("Width", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("Length", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("Slope", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("CrossSectionType", FogObjectPropertyType.String));
      AddProperty(new InternalProperty("SpecialCrossSectionId", FogObjectPropertyType.String));
      AddProperty(new InternalProperty("System", FogObjectPropertyType.String));
      AddProperty(new InternalProperty("PipesNumber", FogObjectPropertyType.Integer));
      AddProperty(new InternalProperty("NoReturnFlow", FogObjectPropertyType.Boolean));
      AddProperty(new InternalProperty("PlanningState", FogObjectPropertyType.String));
      AddProperty(new InternalProperty("Street", FogObjectPropertyType.Field) { LookupTable = new PropertyLookupTable("Streets", "StreetID") });
      AddProperty(new InternalProperty("CrossSectionSlopeRight", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("CrossSectionSlopeLeft", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("Roughness", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("RoughnessType", FogObjectPropertyType.String));
      AddProperty(new InternalProperty("Remark", FogObjectPropertyType.String));
      AddProperty(new InternalProperty("AdditionalText1", FogObjectPropertyType.String));
      AddProperty(new InternalProperty("AdditionalText2", FogObjectPropertyType.String));
      AddProperty(new InternalProperty("IndividualRoughness", FogObjectPropertyType.Boolean));
      AddProperty(new InternalProperty("EntryLoss", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("WallFrictionLoss", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("Exitloss", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("StructureType", FogObjectPropertyType.String));
      // TotalArea is not stored on the pipe; it is read from the TotalArea property of the
      // ConnectionPoint group.
      AddProperty(new ExternalProperty("TotalArea", FogObjectPropertyType.Double, "ConnectionPoint", "TotalArea"));
      // The six calculated properties are filled by the area and inflow calculators, not by user
      // input.
      AddProperty(new CalculatedProperty(DISCHARGE_Q_FULL, FogObjectPropertyType.Double));
      AddProperty(new CalculatedProperty(FLOW_SPEED_V_FULL, FogObjectPropertyType.Double));
      AddProperty(new CalculatedProperty(CROSS_SECTION_AREA, FogObjectPropertyType.Double));
      AddProperty(new CalculatedProperty(DW_INFLOW_FROM_POINT_SOURCES, FogObjectPropertyType.Double));
      AddProperty(new CalculatedProperty(DW_INFLOW_FROM_SETTLEMENT_TYPE, FogObjectPropertyType.Double));
      AddProperty(new CalculatedProperty(DW_TOTAL, FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("Material", FogObjectPropertyType.String));
      AddProperty(new InternalProperty("WallThickness", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("Inliner", FogObjectPropertyType.Boolean));
      AddProperty(new InternalProperty("BuildingClass", FogObjectPropertyType.String));
      AddProperty(new InternalProperty("AhaRainfallFrequency", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("TotalSanitaryCatchmentArea", FogObjectPropertyType.Double));
      AddProperty(new InternalProperty("IndividualSanitaryCatchmentArea", FogObjectPropertyType.Boolean));

      // Runs only after all properties are registered.
      InitKeepingNulls();
      // Created last because the strategy holds a reference to this fully built pipe.
      m_pipeLossStrategy = new PipeLossStrategy(this);
    }

    public override void SetValueNoValidation(string propertyName, object value)
    {
      // The base write comes first, so every recalculation below reads the new value rather than
      // the old one.
      base.SetValueNoValidation(propertyName, value);

      // At most one branch of this chain runs per write, chosen by the property name.
      if (propertyName == "CrossSectionType" || propertyName == "SpecialCrossSectionId")
      {
        UpdateCrossSectionDependentValuesOnCrossSectionChange(propertyName, value);
      }
      else if (propertyName == "CrossSectionSlopeLeft" || propertyName == "CrossSectionSlopeRight")
      {
        RecalculateCrossSectionArea();
      }
      else if (propertyName == "Width" || propertyName == "Diameter")
      {
        UpdateCrossSectionProperties(propertyName, value);
      }
      else if (propertyName == "FromLevel" || propertyName == "ToLevel" || propertyName == "Length")
      {
        UpdateSlope(propertyName, value);
      }
      else if (propertyName == "BuildingClass")
      {
        UpdateBuildingClassRainFrequency(value);
      }
      else if (propertyName == "SettlementTypeId" || propertyName == "TotalSanitaryCatchmentArea")
      {
        RecalculateSettlementTypeInflow();
      }

      // This check is separate from the chain above, so a FromLevel or ToLevel write runs both the
      // slope update and the status sync.
      if (propertyName == "FromLevel" || propertyName == "FromStatus" || propertyName == "ToLevel" || propertyName == "ToStatus")
      {
        SynchronizeStatusFields();
      }
    }

    /// <summary>
    /// Keeps the rule that a status flag can be true only while its level has a value. For example,
    /// clearing ToLevel while ToStatus is true sets ToStatus to false. That write re-enters
    /// SetValueNoValidation and calls this method again, but the second pass finds the flag already
    /// false and stops.
    /// </summary>
    private void SynchronizeStatusFields()
    {
      if (GetNullableValue<double>("FromLevel") == null)
      {
        // Reads FromStatus, the flag that belongs to FromLevel.
        var toStatus = GetNullableValue<bool>("FromStatus");
        if (toStatus == true)
        {
          SetValueNoValidation("FromStatus", false);
        }
      }

      if (GetNullableValue<double>("ToLevel") == null)
      {
        var toStatus = GetNullableValue<bool>("ToStatus");
        if (toStatus == true)
        {
          SetValueNoValidation("ToStatus", false);
        }
      }
    }

    /// <summary>
    /// Derives AhaRainfallFrequency from the building class. For example, ResidentialAreas gives
    /// 0.5 and RuralAreas gives 1. UserDefined leaves the current frequency untouched. A null
    /// class, or a class without a case below, sets the frequency to null.
    /// </summary>
    private void UpdateBuildingClassRainFrequency(object value)
    {
      var buildingClass = FogValuesConverter.ToNullableEnum<He7BuildingClass>(value);
      if (buildingClass == He7BuildingClass.UserDefined)
      {
        return;
      }

      double? ahaRainfallFrequency = null;
      if (buildingClass is He7BuildingClass bc)
      {
        switch (bc)
        {
          case He7BuildingClass.RuralAreas:
            ahaRainfallFrequency = 1;
            break;
          case He7BuildingClass.ResidentialAreas:
            ahaRainfallFrequency = 0.5;
            break;
          case He7BuildingClass.TownCentersAndIndustrialAreas:
            ahaRainfallFrequency = 0.2;
            break;
          case He7BuildingClass.UndergroundTransportationSystems:
            ahaRainfallFrequency = 0.1;
            break;
        }
      }
      // Written through this class's setter, but AhaRainfallFrequency has no branch in the
      // dispatcher, so nothing cascades.
      SetValueNoValidation("AhaRainfallFrequency", ahaRainfallFrequency);
    }

    /// <summary>
    /// Keeps Width and Diameter consistent for the current cross-section, then always recalculates
    /// the area. With a positive width-to-height ratio, the partner value is derived; for example,
    /// ratio 1.5 and Width 3 give Diameter 2. For a standardized special section, Width is taken
    /// from the section size at the current Diameter. Any other section leaves the partner value
    /// unchanged.
    /// </summary>
    private void UpdateCrossSectionProperties(string propertyName, object value)
    {
      var crossSectionName = new He7CrossSectionName
      {
        SectionType = GetCrossSectionType(),
        CustomSectionId = GetValue("SpecialCrossSectionId") as string
      };
      crossSectionName.Initialize(Structure);

      // The partner value is set through the base setter, so it does not set this value back in
      // turn.
      if (crossSectionName.WidthToHeightRatio != null && crossSectionName.WidthToHeightRatio > 0)
      {
        if (propertyName == "Width")
        {
          // The cast unboxes the value, so it must be a boxed double; any other numeric type
          // throws InvalidCastException.
          double? diameterValue = value != null ? ((double)value / crossSectionName.WidthToHeightRatio) : (double?)null;
          base.SetValueNoValidation("Diameter", diameterValue);
        }
        else
        {
          double? widthValue = value != null ? ((double)value * crossSectionName.WidthToHeightRatio) : (double?)null;
          base.SetValueNoValidation("Width", widthValue);
        }
      }
      else if(crossSectionName.IsStandardizedSpecialSection)
      {
        if(value == null)
        {
          base.SetValueNoValidation("Width", null);
        }
        else
        {
          object diameterValue = GetValue("Diameter");
          // Whichever of the two changed, the width is recomputed from the stored Diameter, with 1
          // used when Diameter is null.
          crossSectionName.GetSpecialSectionSize(Structure, out double width, out _, diameterValue != null ? (double)diameterValue : 1);
          base.SetValueNoValidation("Width", width);
        }
      }

      RecalculateCrossSectionArea();
    }

    private void UpdateSlope(string propertyName, object value)
    {
      // All three values are read from the object, so a change to any one of them sees the other
      // two as currently set.
      double fromLevel = GetValue("FromLevel").ToDouble();
      double toLevel = GetValue("ToLevel").ToDouble();
      double length = GetValue("Length").ToDouble();

      // An invalid level or a zero length returns early and leaves the previous Slope in place,
      // which avoids dividing by a zero length.
      if (!fromLevel.IsLevelValid()
         || !toLevel.IsLevelValid()
         || length == 0)
        return;

      // The network turns the level difference over the length into a slope in its display units.
      double slope = Structure.Network.CalculateSlopeInFormattedUnits(fromLevel, toLevel, length);

      SetValueNoValidation("Slope", slope);
    }

    /// <summary>
    /// Adjusts the dimensions after the cross-section type or the special section ID changes. The
    /// section is built from the incoming value plus the other, already stored, setting. The Width
    /// and Diameter writes go through this class's setter, so each one also runs
    /// UpdateCrossSectionProperties.
    /// </summary>
    private void UpdateCrossSectionDependentValuesOnCrossSectionChange(string propertyName, object value)
    {
      var newCrossSectionName = propertyName == "CrossSectionType" ? new He7CrossSectionName
      {
        SectionTypeAsObject = value,
        CustomSectionId = GetValue("SpecialCrossSectionId") as string
      } :
        new He7CrossSectionName
        {
          SectionTypeAsObject = GetCrossSectionType(),
          CustomSectionId = value as string
        };

      // Sections with no ratio that are not plain pipelines take their dimensions from the special
      // section size.
      if (newCrossSectionName.WidthToHeightRatio == null && !newCrossSectionName.IsPipeline)
      {
        if (!newCrossSectionName.IsStandardizedSpecialSection)
        {
          // Non-standardized sections are sized at scale 1, while standardized ones are scaled by
          // the current Diameter below.
          newCrossSectionName.GetSpecialSectionSize(Structure, out double width, out double height, 1);
          // A negative width or height leaves both dimensions unchanged.
          if (width >= 0 && height >= 0)
          {
            SetValueNoValidation("Diameter", height);
            SetValueNoValidation("Width", width);
          }
        }
        else
        {
          object diameterValue = GetValue("Diameter");
          newCrossSectionName.GetSpecialSectionSize(Structure, out double width, out double height, diameterValue != null ? (double)diameterValue : 1);
          if (width >= 0 && height >= 0)
          {
            SetValueNoValidation("Diameter", height);
            SetValueNoValidation("Width", width);
          }
        }
      }
      else if (newCrossSectionName.WidthToHeightRatio != null && newCrossSectionName.WidthToHeightRatio > 0)
      {
        object diameterValue = GetValue("Diameter");
        if (diameterValue != null)
        {
          diameterValue = (double)diameterValue * newCrossSectionName.WidthToHeightRatio;
        }
        SetValueNoValidation("Width", diameterValue);
      }


      // A pipeline without a positive ratio skips both branches above, and only the area is
      // recalculated.
      RecalculateCrossSectionArea();
    }

    /// <summary>
    /// Runs when a structure is attached to this pipe. Structures that replace the pipe clear its
    /// own fields, apart from NotNullifiableProperties, and force both status flags to false. Every
    /// structure sets StructureType from its group name. The association-safe flag is raised for
    /// these writes and is always lowered in finally before the controls are notified.
    /// </summary>
    public override void OnStructureObjectCreate(IFogObject structureObject)
    {
      m_setValueIsAssociationSafe = true;

      try
      {
        if (IsPipeReplacedByStructure(structureObject))
        {
          foreach (var locallyInitializedProperty in LocallyInitializedProperties)
          {
            // The cast expects every locally initialized property to use an
            // ILocalFieldValueSource; any other source throws InvalidCastException.
            var valueSource = (ILocalFieldValueSource) locallyInitializedProperty.ValueSource;
            if (!NotNullifiableProperties.Contains(valueSource.FieldName))
            {
              SetValueNoValidation(valueSource.FieldName, null);
            }
          }
          // The status flags survive the clearing loop because they are in
          // NotNullifiableProperties, so they are set to false explicitly.
          SetValueNoValidation("FromStatus", false);
          SetValueNoValidation("ToStatus", false);
        }

        HePipeStructureType structureType
          = new ElementToStructureTypeMapping().GetStructureTypeForElement(structureObject.Group.GroupName);
        // The enum is stored as a short.
        SetValueNoValidation("StructureType", (short) structureType);
      }
      finally
      {
        m_setValueIsAssociationSafe = false;
      }

      BroadcastOnStructureCreatedToControls(structureObject);
    }

    /// <summary>
    /// Every structure group except QController, HController and PipeLosses is treated as replacing
    /// the pipe.
    /// </summary>
    private bool IsPipeReplacedByStructure(IFogObject structureObject)
    {
      string groupName = structureObject.Group.GroupName;
      return groupName != "QController" &&
             groupName != "HController" &&
             groupName != "PipeLosses";
    }

    /// <summary>
    /// Reverses OnStructureObjectCreate for a detached structure. For replacing structures, the
    /// pipe's own fields return to their defaults instead of null, again apart from
    /// NotNullifiableProperties. The area is then recalculated from the restored dimensions, and
    /// StructureType goes back to Pipe.
    /// </summary>
    public override void OnStructureObjectDelete(IFogObject structureObject)
    {
      m_setValueIsAssociationSafe = true;

      try
      {
        if (IsPipeReplacedByStructure(structureObject))
        {
          foreach (var locallyInitializedProperty in LocallyInitializedProperties)
          {
            // Like the create handler, this expects every locally initialized property to use an
            // ILocalFieldValueSource.
            var valueSource = (ILocalFieldValueSource) locallyInitializedProperty.ValueSource;
            if (!NotNullifiableProperties.Contains(valueSource.FieldName))
            {
              SetValueNoValidation(valueSource.FieldName, locallyInitializedProperty.DefaultValue);
            }
          }
          RecalculateCrossSectionArea();
        }

        SetValueNoValidation("StructureType", (short) HePipeStructureType.Pipe);
      }
      finally
      {
        m_setValueIsAssociationSafe = false;
      }

      BroadcastOnStructureDeletedToControls(structureObject);
      // For these groups, StructureType is written a second time through SetValue, after the
      // controls were notified and outside the association-safe window.
      if (structureObject.Group.GroupName == "Orifice" || structureObject.Group.GroupName == "Pump" ||
        structureObject.Group.GroupName == "Weir" || structureObject.Group.GroupName == "QController" ||
        structureObject.Group.GroupName == "HController" || structureObject.Group.GroupName == "Throttle" ||
        structureObject.Group.GroupName == "Valve")
      {
        SetValue("StructureType", (short) HePipeStructureType.Pipe);
      }
    }

    protected override void OnObjectRenamed(string oldName, string newName)
    {
      // The base rename runs first; then Extran report curves, diagrams and BauwerkKante
      // references are updated from the old name to the new one.
      base.OnObjectRenamed(oldName, newName);

      var batchRenamer = new He7BatchRenamer(Structure);
      batchRenamer.UpdateExtranReportCurvesAndDiagramsForSingleRenaming(false,
        oldName, newName);
      batchRenamer.UpdateBauwerkKanteForSingleRenaming(oldName, newName);
    }

    public He7StandardCrossSections GetCrossSectionType()
    {
      // Converts whatever is stored in CrossSectionType into the standard cross-section enum.
      return He7CrossSectionName.ConvertToCrossSectionType(GetValue("CrossSectionType"));
    }

    public override void Reset()
    {
      // A Reset that arrives while Store or Reset is running is ignored.
      if (m_saving)
      {
        return;
      }

      m_saving = true;
      try
      {
        // Pipe-loss copies are reset before the pipe, so the pipe's external properties are
        // refreshed from the copy still in use.
        m_pipeLossStrategy.ResetAssociatedPipeLoss();

        base.Reset();
      }
      finally
      {
        // Cleared in finally, so an exception cannot leave later Store and Reset calls blocked.
        m_saving = false;
      }
    }

    public override bool Store()
    {
      if (m_saving)
      {
        return true;
      }

      m_saving = true;
      // The ID and the stored sewer type are captured before base.Store, so the code can later
      // tell whether this save changed them.
      string oldId = ID;
      var oldSewerType = GetNullableStoredValue<HeSewerType>("Type");

      try
      {
        // Pipe losses are stored first, while the pipe's external property values are still those
        // being edited.
        m_pipeLossStrategy.StoreAssociatedPipeLosses();

        // Only existing pipes are checked. Null is passed, so a failed check adds no warning and
        // simply repairs the geometry.
        if (Status == FogObjectStatus.Existent && !ValidateGeometry(null))
        {
          RepairGeometry();
        }

        if (base.Store())
        {
          // After a successful save, an ID change renames the inlet in assignments. Only when the
          // ID is unchanged does a sewer-type change rebuild the connection lines.
          if (Status == FogObjectStatus.Existent)
          {
            string newId = ID;
            if (!string.Equals(oldId, newId))
            {
              UpdateConnections(oldId, newId);
            }
            else
            {
              var newSewerType = GetNullableStoredValue<HeSewerType>("Type");
              if (newSewerType != oldSewerType)
              {
                UpdateConnectionLines();
              }
            }
          }

          return true;
        }

        // Returns base.Store's own result; a nested call made while saving returns true without
        // storing.
        return false;
      }
      finally
      {
        m_saving = false;
      }
    }

    public override void StoreDependentExternalData(IFogObject callingObject)
    {
      // Stores dependent data and follows an ID change with the same assignment rename as Store.
      // Any exception from either step is caught and discarded, so the caller never sees it.
      try
      {
        string oldId = ID;
        base.StoreDependentExternalData(callingObject);
        string newId = ID;

        if (!string.Equals(oldId, newId))
        {
          UpdateConnections(oldId, newId);
        }
      }
      catch (Exception)
      {
        // ignored
      }
    }

    private void UpdateConnections(string oldId, string newId)
    {
      // Every assignment that refers to the old inlet ID is switched to the new one.
      var assignmentRenamer = new He7AssignmentRenamer(Structure);
      assignmentRenamer.ChangeInletIdInAllAssignments(oldId, newId);
    }

    private void UpdateConnectionLines()
    {
      var connectionLineBuilder = new He7ConnectionLineBuilder(Structure);
      // Rebuilds the connection lines that target this pipe, identified by its current ID within
      // the Pipe element.
      connectionLineBuilder.UpdateConnectionsForTargetObjects(Structure["Pipe"], ID);
    }

    public void RecalculateCrossSectionArea()
    {
      // A new calculator is created on each call; it writes the CROSS_SECTION_AREA value on this
      // pipe.
      var crossSectionAreaCalculator = new He7NativePipeCrossSectionAreaCalculator();
      crossSectionAreaCalculator.RecalculateCrossSectionArea(this);
    }

    public void RecalculateAllInflows()
    {
      // Recomputes every inflow value for this pipe through a new calculator.
      var inflowCalculator = new He7PipeInflowCalculator();
      inflowCalculator.RecalculateAllInflows(this);
    }

    public void RecalculateSettlementTypeInflow()
    {
      var inflowCalculator = new He7PipeInflowCalculator();
      // Only the settlement-type inflow is recomputed; it is triggered by SettlementTypeId or
      // TotalSanitaryCatchmentArea writes.
      inflowCalculator.RecalculateSettlementTypeInflow(this);
    }

    public void SwitchManholes()
    {
      // Reverses the flow direction by swapping the manhole IDs and levels, negating the slope and
      // reversing the line. All values are read before any write, because each write below can
      // cascade.
      string fromManholeId = GetValue<string>("FromManholeID");
      string toManholeId = GetValue<string>("ToManholeID");
      double? fromLevel = GetNullableValue<double>("FromLevel");
      double? toLevel = GetNullableValue<double>("ToLevel");
      double? slope = GetNullableValue<double>("Slope");

      SetValueNoValidation("FromManholeID", toManholeId);
      SetValueNoValidation("ToManholeID", fromManholeId);
      // These level writes run UpdateSlope with partly swapped values. If the original slope had a
      // value, the explicit write below overwrites the result; if it was null, the slope computed
      // from the swapped levels remains.
      SetValueNoValidation("FromLevel", toLevel);
      SetValueNoValidation("ToLevel", fromLevel);
      if (slope.HasValue)
      {
        // For example, an original slope of 0.004 becomes -0.004.
        SetValueNoValidation("Slope", -slope.Value);
      }

      if (Geometry is IPolyline path)
      {
        // The line is cloned and reversed, and the clone is assigned, so the current geometry
        // object itself is not reversed in place.
        var convertedPath = (IPolyline)((IClone)path).Clone();
        convertedPath.ReverseOrientation();
        Geometry = convertedPath;
      }
    }

    /// <summary>
    /// For the Pipe group, adds every pipe that shares a manhole with this pipe. The pipe itself is
    /// excluded and duplicates are skipped. Other group names return the base result unchanged.
    /// </summary>
    public override IList<IFogObject> GetGeometricallyLinkedObjects(string sGroupName)
    {
      IList<IFogObject> linkedObjects = base.GetGeometricallyLinkedObjects(sGroupName);

      if (sGroupName == "Pipe")
      {
        var connectedNodes = GetAssociatedObjects("Manhole");
        foreach (var connectedNode in connectedNodes)
        {
          var linkedConnectedObjects = connectedNode.GetAssociatedObjects("Pipe");
          if (linkedConnectedObjects.Contains(this))
          {
            linkedConnectedObjects.Remove(this);
          }

          foreach (var linkedObject in linkedConnectedObjects)
          {
            if (!linkedObjects.Contains(linkedObject))
            {
              linkedObjects.Add(linkedObject);
            }
          }
        }
      }

      return linkedObjects;
    }

    public override IFogValidationResult ValidateValue(string propertyName, object value, IFOGValuesDictionary additionalValues)
    {
      // Delegates to the live-warning validators; additionalValues is not passed on.
      return Structure.Validators.ValidateForLiveWarning(this, propertyName, value);
    }

    /// <summary>
    /// Decides whether the geometry still fits the manhole IDs. It accepts a path of more than two
    /// points whose manholes were swapped, and a single segment that is not a straight line. It
    /// also accepts endpoints that are unchanged or whose manhole was renamed. In every other case
    /// it returns false and, if a result object is given, adds a warning.
    /// </summary>
    private bool ValidateGeometry(FOGObjectValidationResult objectValidationResult)
    {

      IFogObjectGroup manholeGroup = Structure.ObjectGroupFactory.GetGroup("Manhole");
      var storedFromManholeId = (string) GetStoredValue("FromManholeID");
      var storedToManholeId = (string) GetStoredValue("ToManholeID");
      var fromManholeId = (string) GetValue("FromManholeID");
      var toManholeId = (string) GetValue("ToManholeID");

      var path = Geometry as IPointCollection;
      // A multi-vertex path with exactly swapped manhole IDs counts as a reversed pipe, not a
      // moved one.
      if (path != null && path.PointCount > 2 &&
          fromManholeId == storedToManholeId &&
          toManholeId == storedFromManholeId)
      {
        return true;
      }

      var seg = Geometry as ISegmentCollection;
      // A single curved segment, such as an arc, is accepted as drawn.
      if (seg?.SegmentCount == 1 &&
        !(seg.get_Segment(0) is ILine))
      {
        return true;
      }

      bool fromManholeMatches = true;
      // A changed From ID still matches if the manhole found under the stored ID now carries the
      // new ID. For example, stored M1, current M1a, and the manhole stored as M1 now keyed M1a:
      // only the manhole was renamed.
      if (!string.Equals(fromManholeId, storedFromManholeId))
      {
        var storedManhole = manholeGroup.FindObjectAmongAlreadyRequested(storedFromManholeId);
        fromManholeMatches = storedManhole != null &&
            string.Equals((string)storedManhole.GetValue(manholeGroup.KeyField), fromManholeId);
      }

      // The To end is checked only after the From end matches, using the same renamed-manhole
      // rule.
      if (fromManholeMatches)
      {
        if (string.Equals(toManholeId, storedToManholeId))
        {
          return true;
        }

        var toManhole = manholeGroup.FindObjectAmongAlreadyRequested(storedToManholeId);
        if (toManhole != null &&
            string.Equals((string)toManhole.GetValue(manholeGroup.KeyField), toManholeId))
        {
          return true;
        }
      }

      if (objectValidationResult != null)
      {
        objectValidationResult.AddValidationResult(new FOGValidationResult(string.Format(
          Resources.WARNING_PIPE_HAS_CHANGED_FROM_TO_COORDINATES_TEMPLATE, ID),
          false, FogValidationResultTypes.Warning, "FromManholeID", null, this));
      }
      return false;
    }

    /// <summary>
    /// Replaces the geometry of an already existing pipe with a straight two-point line between its
    /// From and To manholes. Intermediate vertices are dropped. Nothing changes if either ID is
    /// missing, both IDs are equal, or either manhole shape is not found or is empty.
    /// </summary>
    private void RepairGeometry()
    {
      if (IsAlreadyExistingObject)
      {
        IFogElement manholeLayerSet = Structure["Manhole"];
        string fromManholeId = (string)GetValue("FromManholeID");
        string toManholeId = (string)GetValue("ToManholeID");
        if (fromManholeId == null || toManholeId == null ||
            string.Equals(fromManholeId, toManholeId))
        {
          return;
        }

        IPoint fromNode = null, toNode = null;
        IFogField idField = manholeLayerSet.Fields.IDField;
        // One OR query fetches both manholes by their ID field.
        string query = FogQueryConstructor.Or(
          FogQueryConstructor.FieldEquals(idField.ESRIName, fromManholeId),
          FogQueryConstructor.FieldEquals(idField.ESRIName, toManholeId));
        var filter = Common.GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(manholeLayerSet, true, true, idField.InternalName), query);
        using (FOGCursor cursor = FOGCursor.MakeSearchCursor(manholeLayerSet.ESRIFeatureClass, filter))
        {
          foreach (IFeature feature in cursor.Features)
          {
            string manholeId = (string)Common.GdbUtils.GetRowValue(feature, idField.ESRIIndex);
            if (string.Equals(fromManholeId, manholeId))
            {
              fromNode = (IPoint)feature.ShapeCopy;
            }
            else if (string.Equals(toManholeId, manholeId))
            {
              toNode = (IPoint)feature.ShapeCopy;
            }

            // Stops reading features as soon as both endpoints are found.
            if (fromNode != null && toNode != null)
            {
              break;
            }
          }
        }
        // The filter is released only after the cursor's using block has disposed the cursor.
        CommonUtils.ReleaseComObject(filter);

        if (!GeometryUtils.IsNullOrEmpty(fromNode) &&
            !GeometryUtils.IsNullOrEmpty(toNode))
        {
          IFogElement pipeLayerSet = Structure["Pipe"];
          // Both points are projected into the pipe layer's spatial reference before the line is
          // built, so the new geometry matches the pipe layer.
          GeometryUtils.Project(fromNode, pipeLayerSet.ESRISpatialReference);
          GeometryUtils.Project(toNode, pipeLayerSet.ESRISpatialReference);
          Geometry = GeometryUtils.CreatePolyline(new[] { fromNode, toNode });
          CommonUtils.ReleaseComObjects(fromNode, toNode);
        }
      }
    }

    /// <summary>
    /// Field names that keep their values when a structure replaces the pipe, and that are not
    /// reset to defaults when that structure is deleted.
    /// </summary>
    public static readonly HashSet<string> NotNullifiableProperties = new HashSet<string>{
      "PipeID",
      "Remark",
      "AdditionalText1",
      "AdditionalText2",
      "FromManholeID",
      "ToManholeID",
      "FromStatus",
      "ToStatus",
      "Length",
      "PlanningState",
    };

    /// <summary>
    /// Converts a stored cross-section type to an int. Null succeeds with a null result. An empty
    /// or non-numeric string fails, and "12" gives 12. Other values go through Convert.ToInt32,
    /// which rounds doubles to the nearest even integer (2.5 gives 2, 3.5 gives 4). Any conversion
    /// exception, such as an overflow, returns false.
    /// </summary>
    public static bool TryConvertToCrossSectionType(object crossSectionType, out int? convertedCrossSectionType)
    {
      convertedCrossSectionType = null;
      if(crossSectionType == null)
      {
        return true;
      }

      try
      {
        if (crossSectionType is string)
        {
          var stringValue = (string)crossSectionType;
          if(stringValue.Length == 0)
          {
            return false;
          }
          if (int.TryParse(stringValue, out int value))
          {
            convertedCrossSectionType = value;
            return true;
          }
          return false;
        }

        convertedCrossSectionType = Convert.ToInt32(crossSectionType);
        return true;
      }
      catch(Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Handles the pipe-loss objects tied to this pipe, which can exist as several copies at once.
    /// </summary>
    private class PipeLossStrategy
    {
      private readonly He7PipeObject m_parent;

      public PipeLossStrategy(He7PipeObject parent)
      {
        m_parent = parent;
      }

      /// <summary>
      /// Keeps the last associated copy whose status is Existent or New as the copy in use, and
      /// resets every other copy through its group. The parent's external properties are then
      /// refreshed from that copy, which is null if none qualifies.
      /// </summary>
      public void ResetAssociatedPipeLoss()
      {
        IList<IFogObject> pipeLosses = GetAllAssociatedPipeLosses(m_parent);
        IFogObject copyInUse = null;

        foreach (IFogObject pipeLoss in pipeLosses)
        {
          if (pipeLoss.Status == FogObjectStatus.Existent ||
              pipeLoss.Status == FogObjectStatus.New)
          {
            copyInUse = pipeLoss;
          }
          else
          {
            pipeLoss.Group.ResetObject(pipeLoss);
          }
        }

        // It's important to update the updated pipe-loss object instead of the
        // old one, such that all UI elements get updated in the right context.
        m_parent.UpdateExternalPropertiesByObject(copyInUse);
      }

      /// <summary>
      /// Stores every copy that is not in use through its group. The copy in use then receives the
      /// parent's PipeLosses-sourced external property values and is stored last, so the edited
      /// values are what it persists.
      /// </summary>
      public void StoreAssociatedPipeLosses()
      {
        IList<IFogObject> pipeLosses = GetAllAssociatedPipeLosses(m_parent);

        // There could be multiple copies of a pipe-loss object in status
        // Changed. Store the changed data into the one object that is in
        // use.
        IFogObject copyInUse = null;
        foreach (IFogObject pipeLoss in pipeLosses)
        {
          if (pipeLoss.Status == FogObjectStatus.Existent ||
              pipeLoss.Status == FogObjectStatus.New)
          {
            copyInUse = pipeLoss;
          }
          else
          {
            pipeLoss.Group.StoreObject(pipeLoss);
          }
        }

        if (copyInUse != null)
        {
          foreach (var property in m_parent.ExternallyInitializedProperties)
          {
            var valueSource = (IExternalPropertyValueSource) property.ValueSource;
            if (valueSource.GroupName == "PipeLosses")
            {
              copyInUse.SetValue(valueSource.PropertyName, property.Value);
            }
          }
          copyInUse.Group.StoreObject(copyInUse);
        }
      }

      /// <summary>
      /// Returns the associated pipe losses plus any New pipe-loss object whose non-null ID equals
      /// the pipe's ID. Objects already in the list are not added again.
      /// </summary>
      public static IList<IFogObject> GetAllAssociatedPipeLosses(IFogObject pipe)
      {
        IList<IFogObject> linkedPipeLosses = pipe.GetAssociatedObjects("PipeLosses");

        // There might be multiple copies of the same pipe-loss object.
        var potentialPipeLosses = pipe.Group.GroupFactory.GetGroup("PipeLosses").GetObjects(FogObjectStatus.New);
        foreach (var potentialPipeLoss in potentialPipeLosses)
        {
          if (potentialPipeLoss.ID != null && potentialPipeLoss.ID == pipe.ID &&
              !linkedPipeLosses.Contains(potentialPipeLoss))
          {
            linkedPipeLosses.Add(potentialPipeLoss);
          }
        }

        return linkedPipeLosses;
      }
    }
  }
}
