/*
 * One manhole's static simulation results, identified by ID: maximum water level and overflow,
 * overflow end and duration, filling duration, 2D runoff and inflow figures, the dry weather water
 * level, and an Lz group of frequencies, state classes, counts and overflow volumes.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  public interface IHe7NativeManholeStaticResults : IDistinguishable
  {
    string ID { get; set; }

    /// <summary>
    /// Every value here is nullable, so a missing result stays distinct from zero.
    /// </summary>
    double? MaxWaterLevel { get; set; }

    double? MaxOverflow { get; set; }

    double? OverflowEnd { get; set; }

    double? OverflowDuration { get; set; }

    double? FillingDuration { get; set; }

    double? Runoff2D { get; set; }

    double? Inflow2D { get; set; }

    double? Runoff2DDirect { get; set; }

    double? Inflow2DDirect { get; set; }

    double? Runoff2DNetMax { get; set; }

    double? Runoff2DNetMin { get; set; }

    double? DryWeaterWaterLevel { get; set; }

    /// <summary>
    /// The Lz-prefixed members from here to the end form one group of frequencies, classes, counts
    /// and volumes.
    /// </summary>
    double? LzFillingFrequency { get; set; }

    double? LzOverflowFrequency { get; set; }

    double? LzFloodingFrequency { get; set; }

    int? LzStateClassOverflow { get; set; }

    int? LzStateClassFlooding { get; set; }

    double? LzAllowedFloodingFrequency { get; set; }

    int? LzOverflowCount { get; set; }

    int? LzExceedingAllowedOverflowCount { get; set; }

    double? LzMaxOverflowVolume { get; set; }

    double? LzAverageOverflowVolume { get; set; }
  }
}
