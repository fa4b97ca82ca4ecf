/*
 * Wraps one database row as a rain gauge. Name, station, remark and Z are plain row fields, while
 * X and Y live in the row's point shape. The name also serves as the item ID, so AssignId renames
 * the gauge.
 */
using System.Diagnostics;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Raingauge
{
  internal class He7Raingauge : He7Parameter, IHe7Raingauge
  {
    public He7Raingauge(IFogRow row) : base(row)
    {
    }
    
    public string Name
    {
      [DebuggerStepThrough]
      get { return Row.GetRowValue<string>("Name"); }
      [DebuggerStepThrough]
      set { SetRowValue("Name", value, () => Name); }
    }

    public string Station
    {
      [DebuggerStepThrough]
      get { return Row.GetRowValue<string>("Station"); }
      [DebuggerStepThrough]
      set { SetRowValue("Station", value, () => Station); }
    }

    public string Remark
    {
      [DebuggerStepThrough]
      get { return Row.GetRowValue<string>("Remark"); }
      [DebuggerStepThrough]
      set { SetRowValue("Remark", value, () => Remark); }
    }

    /// <summary>
    /// raingauge x position
    /// </summary>
    public double? X
    {
      // Returns null both when the shape is not a point and when it is an empty point.
      get
      {
        var point = Row.Shape as ESRI.ArcGIS.Geometry.IPoint;

        if (point != null && point.IsEmpty)
        {
          return null;
        }

        return point == null ? null : (double?) point.X;
      }
      // Rebuilds the whole point from the new X and the current Y, writing null on either side as
      // 0. For example, setting X = 5 on a gauge without a shape stores the point (5, 0).
      set { Row.Shape = FOG.Common.GeometryUtils.CreatePoint(value ?? 0, Y ?? 0); }
    }

    /// <summary>
    /// raingauge y position
    /// </summary>
    public double? Y
    {
      get
      {
        var point = Row.Shape as ESRI.ArcGIS.Geometry.IPoint;

        if (point != null && point.IsEmpty)
        {
          return null;
        }

        return point == null ? null : (double?)point.Y;
      }
      // Mirrors the X setter, so Y = 7 with no X stored gives the point (0, 7).
      set { Row.Shape = FOG.Common.GeometryUtils.CreatePoint(X ?? 0, value ?? 0); }
    }

    /// <summary>
    /// raingauge z position
    /// </summary>
    public double? Z
    {
      // Unlike X and Y, Z is a nullable field of its own, so it can stay null.
      [DebuggerStepThrough]
      get { return Row.GetNullableRowValue<double>("Z"); }
      [DebuggerStepThrough]
      set { SetRowValue("Z", value, () => Z); }
    }

    public override string ID
    {
      // The ID is read from the Name field on each call, so it follows every rename.
      get { return Name; }
    }

    public override void AssignId(string newId)
    {
      Name = newId;
    }
  }
}
