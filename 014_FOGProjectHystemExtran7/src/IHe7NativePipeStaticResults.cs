/*
 * One pipe's static simulation results, identified by ID: flow and velocity at maximum filling, in
 * dry weather and at their maxima, the maximum water levels at both end manholes, a stability
 * index and Froude number, lower and upper capacity use, the share of time with sedimentation, and
 * the runoff volume at the end.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  public interface IHe7NativePipeStaticResults : IDistinguishable
  {
    string ID { get; set; }

    double? FlowRateAtMaxFillingRate { get; set; }

    double? VelocityAtMaxFillingRate { get; set; }

    double? DryWeatherFlow { get; set; }

    double? DryWeatherVelocity { get; set; }

    double? MaxFlow { get; set; }

    double? MaxVelocity { get; set; }

    double? FromManholeMaxWaterLevel { get; set; }

    double? ToManholeMaxWaterLevel { get; set; }

    int? StabilityIndex { get; set; }

    double? FroudeNumber { get; set; }

    double? LowerCapacityUtilization { get; set; }

    double? UpperCapacityUtilization { get; set; }

    double? TimeWithSedimentationPercent { get; set; }

    double? RunoffVolumenAtEnd { get; set; }
  }
}
