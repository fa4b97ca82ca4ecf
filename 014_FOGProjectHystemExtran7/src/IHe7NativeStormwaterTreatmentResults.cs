/*
 * One stormwater treatment element's result row, identified by ID: surface runoff, infiltration,
 * residual and maximum volume, sewer runoff and inflow.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  public interface IHe7NativeStormwaterTreatmentResults : IDistinguishable
  {
    string ID { get; set; }

    double? SurfaceRunoff { get; set; }

    double? Infiltration { get; set; }

    double? ResidualVolume { get; set; }

    double? MaxVolume { get; set; }

    double? SewerRunoff { get; set; }

    double? Inflow { get; set; }
  }
}
