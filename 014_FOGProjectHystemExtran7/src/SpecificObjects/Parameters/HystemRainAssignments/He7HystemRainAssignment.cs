/*
 * Typed view of one rain-assignment row linking a Hystem parameter set to a raingauge and a rain
 * series. Each property reads and writes one column. The date and pre-rain fields read back as
 * null when the column has no value.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.HystemRainAssignments
{
  internal sealed class He7HystemRainAssignment : He7ParameterBuffer, IHe7HystemRainAssignment
  {
    public He7HystemRainAssignment(IFogRow row)
      : base(row)
    {
    }

    /// <summary>
    /// HystemParamID is the column the dataset uses to find an assignment's parent Hystem. Changing
    /// it moves the row to another parent.
    /// </summary>
    public string HystemId
    {
      get { return Row.GetRowValue<string>("HystemParamID"); }
      set { SetRowValue("HystemParamID", value, () => HystemId); }
    }

    public string RaingaugeId
    {
      get { return Row.GetRowValue<string>("RainGaugeID"); }
      set { SetRowValue("RainGaugeID", value, () => RaingaugeId); }
    }

    public string RainserieId
    {
      get { return Row.GetRowValue<string>("RainseriesID"); }
      set { SetRowValue("RainseriesID", value, () => RainserieId); }
    }

    public string Comments
    {
      get { return Row.GetRowValue<string>("Remark"); }
      set { SetRowValue("Remark", value, () => Comments); }
    }

    /// <summary>
    /// InitializeEditableItemsForParent overwrites RainStart and RainEnd from the assigned rain
    /// series.
    /// </summary>
    public DateTime? RainStart
    {
      get { return Row.GetNullableRowValue<DateTime>("RainStart"); }
      set { SetRowValue("RainStart", value, () => RainStart); }
    }

    public double? PreRain
    {
      get { return Row.GetNullableRowValue<double>("PreRain"); }
      set { SetRowValue("PreRain", value, () => PreRain); }
    }

    public DateTime? RainEnd
    {
      get { return Row.GetNullableRowValue<DateTime>("RainEnd"); }
      set { SetRowValue("RainEnd", value, () => RainEnd); }
    }
  }
}
