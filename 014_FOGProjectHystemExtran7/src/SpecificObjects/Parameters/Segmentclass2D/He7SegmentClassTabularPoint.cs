/*
 * Holds one point of a segment-class time series, a time offset paired with a value, and raises
 * OnChanged only when a setter actually changes a field. Clone and CloneAndFormat build new
 * points, and only CloneAndFormat passes Value through the formatter. ToEsriPoint and
 * FromEsriPoint convert to and from a WKSPointZ, with the time in seconds on X and the value on Y.
 */
using System;
using ESRI.ArcGIS.esriSystem;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Segmentclass2D
{
  internal class He7SegmentClassTabularPoint : FogSpecialTablePoint, IHe7SegmentClassTabularPoint
  {
    private TimeSpan m_time;
    private double m_value;

    public override IFogSpecialTablePoint Clone()
    {
      // The initializer runs the setters on the new point, so the new point raises its own
      // OnChanged for each field that differs from zero.
      return new He7SegmentClassTabularPoint
      {
        Time = Time,
        Value = Value
      };
    }

    //--------------------------------------------------------------------------------

    public override IFogSpecialTablePoint CloneAndFormat(IFogDoubleFormater formatter)
    {
      return new He7SegmentClassTabularPoint
      {
        Time = Time,
        Value = formatter.ConvertToValidValue(Value)
      };
    }

    //--------------------------------------------------------------------------------

    public override WKSPointZ ToEsriPoint()
    {
      // For example, a time of 00:01:30 gives X = 90 and Y equal to Value; Z is always 0 and is
      // ignored when the point is read back.
      return new WKSPointZ
      {
        X = Time.TotalSeconds,
        Y = Value,
        Z = 0
      };
    }

    //--------------------------------------------------------------------------------

    public override void FromEsriPoint(WKSPointZ point, IFogDoubleFormater formatter)
    {
      // Both coordinates pass through the formatter before use, so the seconds on X are adjusted
      // before the TimeSpan is built. Time is set before Value, so changing both raises OnChanged
      // twice.
      Time = TimeSpan.FromSeconds(formatter.ConvertToValidValue(point.X));
      Value = formatter.ConvertToValidValue(point.Y);
    }

    //--------------------------------------------------------------------------------

    public TimeSpan Time
    {
      get
      {
        return m_time;
      }
      set
      {
        if (m_time == value)
        {
          return;
        }
        m_time = value;
        OnChanged();
      }
    }

    //--------------------------------------------------------------------------------

    public double Value
    {
      get
      {
        return m_value;
      }
      set
      {
        // Equality here is exact ==, so NaN never compares equal and every NaN assignment raises
        // OnChanged.
        if (m_value == value)
        {
          return;
        }
        m_value = value;
        OnChanged();
      }
    }
  }
}
