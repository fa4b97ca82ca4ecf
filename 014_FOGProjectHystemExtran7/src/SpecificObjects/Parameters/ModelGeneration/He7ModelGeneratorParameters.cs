/*
 * Wraps one row of model-generation settings as typed properties. Each getter reads a fixed column
 * of the wrapped row: text through GetRowValue, and numbers and flags through GetNullableRowValue,
 * so they can come back null. Each setter hands the column name, the new value and a lambda that
 * reads the current value back through the getter to SetRowValue from the He7Parameter base.
 * Several property names differ from their column names, so searches by column must use the string
 * literals. The identifier the base class works with is the Name column.
 */
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ModelGeneration
{
  /// <summary>
  /// Holds no fields of its own; all state lives in the row passed to the base constructor, so two
  /// wrappers over the same row see each other's writes.
  /// </summary>
  class He7ModelGeneratorParameters : He7Parameter, IHe7ModelGeneratorParameters
  {
    /// <summary>
    /// The row is only passed on to He7Parameter; no column is read or checked here.
    /// </summary>
    public He7ModelGeneratorParameters(IFogRow row) : base(row)
    {
    }

    /// <summary>
    /// Backs both ID and AssignId, so assigning Name renames the parameter set as far as ID is
    /// concerned.
    /// </summary>
    public string Name
    {
      get { return Row.GetRowValue<string>("ModelGeneratorParametersetID"); }
      set { SetRowValue("ModelGeneratorParametersetID", value, () => Name); }
    }

    public string Comment
    {
      get { return Row.GetRowValue<string>("Comment"); }
      set { SetRowValue("Comment", value, () => Comment); }
    }

    public string ModelOutputName
    {
      get { return Row.GetRowValue<string>("ModelOutputName"); }
      set { SetRowValue("ModelOutputName", value, () => ModelOutputName); }
    }
 
    public string ElevationDataDirectory
    {
      get { return Row.GetRowValue<string>("ElevationDataDirectory"); }
      set { SetRowValue("ElevationDataDirectory", value, () => ElevationDataDirectory); }
    }

    /// <summary>
    /// Stored in the "Resolution" column, not a column named after the property.
    /// </summary>
    public double? SuperbinSpacing
    {
      get { return Row.GetNullableRowValue<double>("Resolution"); }
      set { SetRowValue("Resolution", value, () => SuperbinSpacing); }
    }

    /// <summary>
    /// Stored in "GeneralizationLength"; the curb variant below follows the same pattern with
    /// "GeneralizationLengthCurbs".
    /// </summary>
    public double? GeneralizationDistance
    {
      get { return Row.GetNullableRowValue<double>("GeneralizationLength"); }
      set { SetRowValue("GeneralizationLength", value, () => GeneralizationDistance); }
    }

    public double? GeneralizationDistanceCurbs
    {
      get { return Row.GetNullableRowValue<double>("GeneralizationLengthCurbs"); }
      set { SetRowValue("GeneralizationLengthCurbs", value, () => GeneralizationDistanceCurbs); }
    }

    public double? SnapDistanceNodeNode
    {
      get { return Row.GetNullableRowValue<double>("SnapDistanceNodeNode"); }
      set { SetRowValue("SnapDistanceNodeNode", value, () => SnapDistanceNodeNode); }
    }

    public double? SnapDistanceNodeEdge
    {
      get { return Row.GetNullableRowValue<double>("SnapDistanceNodeEdge"); }
      set { SetRowValue("SnapDistanceNodeEdge", value, () => SnapDistanceNodeEdge); }
    }

    public double? InterpolationSpacing
    {
      get { return Row.GetNullableRowValue<double>("InterpolationSpacing"); }
      set { SetRowValue("InterpolationSpacing", value, () => InterpolationSpacing); }
    }

    public double? TargetTriangleArea
    {
      get { return Row.GetNullableRowValue<double>("TargetTriangleArea"); }
      set { SetRowValue("TargetTriangleArea", value, () => TargetTriangleArea); }
    }

    public double? SmoothingLength
    {
      get { return Row.GetNullableRowValue<double>("SmoothingLength"); }
      set { SetRowValue("SmoothingLength", value, () => SmoothingLength); }
    }

    public double? SmoothingStretch
    {
      get { return Row.GetNullableRowValue<double>("SmoothingStretch"); }
      set { SetRowValue("SmoothingStretch", value, () => SmoothingStretch); }
    }

    public double? CurbUncertainty
    {
      get { return Row.GetNullableRowValue<double>("CurbUncertainty"); }
      set { SetRowValue("CurbUncertainty", value, () => CurbUncertainty); }
    }

    public double? DeletePeaksValue
    {
      get { return Row.GetNullableRowValue<double>("DeletePeaksValue"); }
      set { SetRowValue("DeletePeaksValue", value, () => DeletePeaksValue); }
    }

    public double? SinkSmoothDepth
    {
      get { return Row.GetNullableRowValue<double>("SinkSmoothDepth"); }
      set { SetRowValue("SinkSmoothDepth", value, () => SinkSmoothDepth); }
    }

    /// <summary>
    /// Column name "Consider2DRunoffGeneration" differs from the property name.
    /// </summary>
    public bool? Use2DRunoffGeneration
    {
      get { return Row.GetNullableRowValue<bool>("Consider2DRunoffGeneration"); }
      set { SetRowValue("Consider2DRunoffGeneration", value, () => Use2DRunoffGeneration); }
    }

    /// <summary>
    /// These Use… flags map to columns without the "Use" prefix, such as "Buildings" and
    /// "Breaklines"; null stays null and means neither true nor false.
    /// </summary>
    public bool? UseBuildings
    {
      get { return Row.GetNullableRowValue<bool>("Buildings"); }
      set { SetRowValue("Buildings", value, () => UseBuildings); }
    }

    public bool? UseBreaklines
    {
      get { return Row.GetNullableRowValue<bool>("Breaklines"); }
      set { SetRowValue("Breaklines", value, () => UseBreaklines); }
    }

    public bool? UseGroundtypeAreas
    {
      get { return Row.GetNullableRowValue<bool>("GroundtypeAreas"); }
      set { SetRowValue("GroundtypeAreas", value, () => UseGroundtypeAreas); }
    }
    public bool? UseInlets
    {
      get { return Row.GetNullableRowValue<bool>("Inlets"); }
      set { SetRowValue("Inlets", value, () => UseInlets); }
    }

    public bool? UseMeasures
    {
      get { return Row.GetNullableRowValue<bool>("Measures"); }
      set { SetRowValue("Measures", value, () => UseMeasures); }
    }

    public bool? UseDetailedZones
    {
      get { return Row.GetNullableRowValue<bool>("DetailedZones"); }
      set { SetRowValue("DetailedZones", value, () => UseDetailedZones); }
    }

    public bool? UseControlSections
    {
      get { return Row.GetNullableRowValue<bool>("ControlSections"); }
      set { SetRowValue("ControlSections", value, () => UseControlSections); }
    }

    public bool? UseBoundaryConditions
    {
      get { return Row.GetNullableRowValue<bool>("BoundaryConditions"); }
      set { SetRowValue("BoundaryConditions", value, () => UseBoundaryConditions); }
    }

    /// <summary>
    /// Unlike the flags above, this column name matches the property name exactly.
    /// </summary>
    public bool? BuildingsAsElevation
    {
      get { return Row.GetNullableRowValue<bool>("BuildingsAsElevation"); }
      set { SetRowValue("BuildingsAsElevation", value, () => BuildingsAsElevation); }
    }

    /// <summary>
    /// Read-only here; the identifier is whatever the Name column currently holds, so reads always
    /// reflect the latest Name write.
    /// </summary>
    public override string ID
    {
      get { return Name; }
    }

    /// <summary>
    /// Renaming goes through the Name setter, so it takes the same SetRowValue path as any other
    /// edit.
    /// </summary>
    public override void AssignId(string newId)
    {
      Name = newId;
    }
  }
}
