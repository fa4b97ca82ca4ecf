/*
 * Wraps one row of an Otter-Koeniger parameter set as typed properties, read from and written to
 * named columns through the He7Parameter base. The identifier is the Name column, and several
 * properties link to other parameter sets by storing their names as text. Some numeric properties
 * are plain int rather than nullable and return a default of 1 for an empty column.
 */
using System;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.OtterKoeniger
{
  sealed class He7OtterKoeniger : He7Parameter, IHe7OtterKoeniger
  {
    public He7OtterKoeniger(IFogRow row) : base(row) { }
    /// <summary>
    /// Second construction path from an ArcGIS row buffer plus its owning element; both paths are
    /// forwarded to the base unchanged.
    /// </summary>
    public He7OtterKoeniger(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, IFogElement element)
      : base(esriRow, element) { }

    /// <summary>
    /// Same identifier rule as the setter below: ID is Name, and AssignId writes Name.
    /// </summary>
    public override string ID
    {
      get { return Name; }
    }

    public override void AssignId(string newId)
    {
      Name = newId;
    }

    public string Name
    {
      get { return Row.GetRowValue<string>("Name"); }
      set { SetRowValue("Name", value, () => Name); }
    }
    /// <summary>
    /// Exposed as Comments but stored in the "Remark" column.
    /// </summary>
    public string Comments
    {
      get { return Row.GetRowValue<string>("Remark"); }
      set { SetRowValue("Remark", value, () => Comments); }
    }
    public double? RecurrenceInterval
    {
      get { return Row.GetNullableRowValue<double>("RecurrenceInterval"); }
      set { SetRowValue("RecurrenceInterval", value, () => RecurrenceInterval); }
    }
    public double? MaxRainDuration
    {
      get { return Row.GetNullableRowValue<double>("MaximumRainDuration"); }
      set { SetRowValue("MaximumRainDuration", value, () => MaxRainDuration); }
    }
    public DateTime? BeginRain
    {
      get { return Row.GetNullableRowValue<DateTime>("BeginRain"); }
      set { SetRowValue("BeginRain", value, () => BeginRain); }
    }
    /// <summary>
    /// Read as a nullable enum, so an empty column yields null rather than the enum's first member.
    /// </summary>
    public He7OtterKoenigerAssignRainAmountMethodType? MethodForRainAmountAssignment
    {
      get { return Row.GetNullableRowValue<He7OtterKoenigerAssignRainAmountMethodType>("MethodRainAmountAssignment"); }
      set { SetRowValue("MethodRainAmountAssignment", value, () => MethodForRainAmountAssignment); }
    }
    /// <summary>
    /// A null column reads as 1, and the setter always writes an int, so reading and writing back
    /// an unset value stores 1.
    /// </summary>
    public int NumberBatchFiles
    {
      get { return Row.GetNullableRowValue<int>("NumberOfBatchFiles") ?? 1; }
      set { SetRowValue("NumberOfBatchFiles", value, () => NumberBatchFiles); }
    }
    public string BatchFile
    {
      get { return Row.GetRowValue<string>("BatchFile"); }
      set { SetRowValue("BatchFile", value, () => BatchFile); }
    }
    /// <summary>
    /// These three hold identifiers of other parameter sets as strings, in columns "Extran",
    /// "Hystem" and "Kostra".
    /// </summary>
    public string ExtranParameterSetId
    {
      get { return Row.GetRowValue<string>("Extran"); }
      set { SetRowValue("Extran", value, () => ExtranParameterSetId); }
    }
    public string HystemParameterSetId
    {
      get { return Row.GetRowValue<string>("Hystem"); }
      set { SetRowValue("Hystem", value, () => HystemParameterSetId); }
    }
    public string KostraParameterSetId
    {
      get { return Row.GetRowValue<string>("Kostra"); }
      set { SetRowValue("Kostra", value, () => KostraParameterSetId); }
    }
    /// <summary>
    /// Same default as NumberBatchFiles: null reads as 1.
    /// </summary>
    public int IdleTime
    {
      get { return Row.GetNullableRowValue<int>("IdleTime") ?? 1; }
      set { SetRowValue("IdleTime", value, () => IdleTime); }
    }
    public string ModelDataFile
    {
      get { return Row.GetRowValue<string>("ModelDataFile"); }
      set { SetRowValue("ModelDataFile", value, () => ModelDataFile); }
    }
    /// <summary>
    /// Stored in the "ResultFile" column.
    /// </summary>
    public string ResultDatabase
    {
      get { return Row.GetRowValue<string>("ResultFile"); }
      set { SetRowValue("ResultFile", value, () => ResultDatabase); }
    }
    public bool? ScreenOutput
    {
      get { return Row.GetNullableRowValue<bool>("ScreenOutput"); }
      set { SetRowValue("ScreenOutput", value, () => ScreenOutput); }
    }
  }
}
