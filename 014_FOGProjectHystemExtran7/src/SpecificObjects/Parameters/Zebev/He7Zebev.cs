/*
 * Wraps one row of the Zebev parameter table as IHe7Zebev. Each property reads a column from Row
 * and writes through SetRowValue, and several columns carry names other than their property. Both
 * constructors call InitializeSubparameters, so Design and Results always exist and wrap this
 * object's Row. Name doubles as the identifier, and IsAutomaticRainDuration is derived from
 * MinRainDuration instead of being stored.
 */
using System.Diagnostics;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Zebev
{
  internal sealed class He7Zebev : He7Parameter, IHe7Zebev
  {
    public He7Zebev(IFogRow row)
      : base(row)
    {
      InitializeSubparameters();
    }

    public He7Zebev(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, FOG.Interfaces.IFogElement element)
      : base(esriRow, element)
    {
      InitializeSubparameters();
    }

    /// <summary>
    /// This runs after the base constructor, so Design and Results are built over the same Row as
    /// this object before they are passed to RegisterDependentSubparameter.
    /// </summary>
    private void InitializeSubparameters()
    {
      Design = new He7ZebevDesign(Row);
      RegisterDependentSubparameter(Design);
      Results = new He7ZebevResults(Row);
      RegisterDependentSubparameter(Results);
    }

    public IHe7ZebevDesign Design { get; private set; }
    public IHe7ZebevResults Results { get; private set; }

    public string Name
    {
      [DebuggerStepThrough]
      get { return Row.GetRowValue<string>("Name"); }
      // Each setter passes the column name, the new value and a lambda that reads the property
      // back through its getter; the last argument is null in every setter here.
      [DebuggerStepThrough]
      set { SetRowValue<string>("Name", value, () => Name, null); }
    }

    public string UserName
    {
      [DebuggerStepThrough]
      get { return Row.GetRowValue<string>("UserName"); }
      [DebuggerStepThrough]
      set { SetRowValue<string>("UserName", value, () => UserName, null); }
    }

    /// <summary>
    /// Comments, Comments1 and Comments2 map to the columns Remark, Remark1 and Remark2.
    /// </summary>
    public string Comments
    {
      [DebuggerStepThrough]
      get { return Row.GetRowValue<string>("Remark"); }
      [DebuggerStepThrough]
      set { SetRowValue<string>("Remark", value, () => Comments, null); }
    }

    public string Comments1
    {
      [DebuggerStepThrough]
      get { return Row.GetRowValue<string>("Remark1"); }
      [DebuggerStepThrough]
      set { SetRowValue<string>("Remark1", value, () => Comments1, null); }
    }

    public string Comments2
    {
      [DebuggerStepThrough]
      get { return Row.GetRowValue<string>("Remark2"); }
      [DebuggerStepThrough]
      set { SetRowValue<string>("Remark2", value, () => Comments2, null); }
    }

    public HeSewerType System
    {
      // A null SewerType column reads as Combined, so the getter never returns null; the setter
      // writes the non-nullable enum.
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<HeSewerType>("SewerType").GetValueOrDefault(HeSewerType.Combined); }
      [DebuggerStepThrough]
      set { SetRowValue<HeSewerType>("SewerType", value, () => System, null); }
    }

    public bool IsKostra
    {
      // A null Kostra column reads as false, as do the Reduction and Equation18 columns below.
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<bool>("Kostra").GetValueOrDefault(); }
      [DebuggerStepThrough]
      set { SetRowValue<bool?>("Kostra", value, () => IsKostra, null); }
    }

    public double? RainIntensity
    {
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<double>("RainIntensity"); }
      [DebuggerStepThrough]
      set { SetRowValue<double?>("RainIntensity", value, () => RainIntensity, null); }
    }

    public string KostraDatasetId
    {
      [DebuggerStepThrough]
      get { return Row.GetRowValue<string>("KostraDataSet"); }
      [DebuggerStepThrough]
      set { SetRowValue<string>("KostraDataSet", value, () => KostraDatasetId, null); }
    }

    public double? MinRainDuration
    {
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<double>("MinRainDuration"); }
      [DebuggerStepThrough]
      set { SetRowValue<double?>("MinRainDuration", value, () => MinRainDuration, null); }
    }

    public bool IsAutomaticRainDuration
    {

      [DebuggerStepThrough]
      get
      {
        return MinRainDuration == null;
      }

      [DebuggerStepThrough]
      set
      {
        // Setting false keeps an existing duration or writes 0 when none is stored, so null
        // becomes 0 and 15 stays 15. Setting true writes null, so the getter then reports true.
        // Either way the change goes through the MinRainDuration setter.
        MinRainDuration = value == false ? MinRainDuration ?? 0 : (double?)null;
      }
    }

    public double? DesignFrequency
    {
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<double>("DesignFrequency"); }
      [DebuggerStepThrough]
      set { SetRowValue<double?>("DesignFrequency", value, () => DesignFrequency, null); }
    }

    public double? MinRunoffCoefficientEnd
    {
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<double>("MinRunoffCoefficientEnd"); }
      [DebuggerStepThrough]
      set { SetRowValue<double?>("MinRunoffCoefficientEnd", value, () => MinRunoffCoefficientEnd, null); }
    }

    /// <summary>
    /// The column is named PercSealed; likewise GroupId uses the Group column.
    /// </summary>
    public double? PercentSealed
    {
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<double>("PercSealed"); }
      [DebuggerStepThrough]
      set { SetRowValue<double?>("PercSealed", value, () => PercentSealed, null); }
    }

    public bool IsReduction
    {
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<bool>("Reduction").GetValueOrDefault(); }
      [DebuggerStepThrough]
      set { SetRowValue<bool?>("Reduction", value, () => IsReduction, null); }
    }

    public bool IsEquation18
    {
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<bool>("Equation18").GetValueOrDefault(); }
      [DebuggerStepThrough]
      set { SetRowValue<bool?>("Equation18", value, () => IsEquation18, null); }
    }

    public string GroupId
    {
      [DebuggerStepThrough]
      get { return Row.GetRowValue<string>("Group"); }
      [DebuggerStepThrough]
      set { SetRowValue<string>("Group", value, () => GroupId, null); }
    }

    /// <summary>
    /// The identifier is the Name column, so AssignId renames the parameter and ID follows the new
    /// name.
    /// </summary>
    public override string ID { get => Name; }

    public override void AssignId(string newId)
    {
      Name = newId;
    }
  }
}
