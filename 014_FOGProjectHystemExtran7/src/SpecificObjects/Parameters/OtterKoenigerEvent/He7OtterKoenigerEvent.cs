/*
 * Wraps one row of an Otter-Koeniger event as typed properties, read from and written to named
 * columns through the He7Parameter base. The event is tied to its parent parameter set by the text
 * in the "OtterKoeniger" column, which the event dataset uses to filter and rename. Duration is
 * stored as minutes and converted to TimeSpan. Some int properties return 1 when their column is
 * empty.
 */
using System;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.OtterKoenigerEvent
{
  sealed class He7OtterKoenigerEvent : He7Parameter, IHe7OtterKoenigerEvent
  {
    public He7OtterKoenigerEvent(IFogRow row) : base(row) { }
    public He7OtterKoenigerEvent(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, IFogElement element)
      : base(esriRow, element) { }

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
    /// Holds the parent parameter set's Name; the event dataset compares this value to pick the
    /// events of a parent and rewrites it when the parent is renamed.
    /// </summary>
    public string OtterKoenigerParameterSetId
    {
      get { return Row.GetRowValue<string>("OtterKoeniger"); }
      set { SetRowValue("OtterKoeniger", value, () => OtterKoenigerParameterSetId); }
    }
    public DateTime? Begin
    {
      get { return Row.GetNullableRowValue<DateTime>("Begin"); }
      set { SetRowValue("Begin", value, () => Begin); }
    }
    public bool? Calculate
    {
      get { return Row.GetNullableRowValue<bool>("Calculate"); }
      set { SetRowValue("Calculate", value, () => Calculate); }
    }
    /// <summary>
    /// The column holds minutes as a double, for example 90 reads as 1 hour 30 minutes; a null
    /// column reads as TimeSpan.Zero. The setter passes a formatter that turns the TimeSpan back
    /// into minutes before storing.
    /// </summary>
    public TimeSpan Duration
    {
      get { return TimeSpan.FromMinutes(Row.GetNullableRowValue<double>("Duration") ?? 0); }
      set { SetRowValue("Duration", value, () => Duration, FOG.Project.Objects.Row.StandardRowValueFormatters.TIMESPAN_TO_MINUTES); }
    }
    public bool? ResultExists
    {
      get { return Row.GetNullableRowValue<bool>("ResultExists"); }
      set { SetRowValue("ResultExists", value, () => ResultExists); }
    }
    /// <summary>
    /// A null column reads as 1, as with DurationPeriod below.
    /// </summary>
    public int Number
    {
      get { return Row.GetNullableRowValue<int>("Number") ?? 1; }
      set { SetRowValue("Number", value, () => Number); }
    }
    public double? RainAmount
    {
      // Column names here use lower-case second words, such as "Rainamount", "Durationperiod" and
      // "Rainseries".
      get { return Row.GetNullableRowValue<double>("Rainamount"); }
      set { SetRowValue("Rainamount", value, () => RainAmount); }
    }
    public int DurationPeriod
    {
      get { return Row.GetNullableRowValue<int>("Durationperiod") ?? 1; }
      set { SetRowValue("Durationperiod", value, () => DurationPeriod); }
    }
    public string RainSeries
    {
      get { return Row.GetRowValue<string>("Rainseries"); }
      set { SetRowValue("Rainseries", value, () => RainSeries); }
    }
    public string Remark
    {
      get { return Row.GetRowValue<string>("Remark"); }
      set { SetRowValue("Remark", value, () => Remark); }
    }
    public string SingleRule
    {
      get { return Row.GetRowValue<string>("SingleRule"); }
      set { SetRowValue("SingleRule", value, () => SingleRule); }
    }
  }
}
