/*
 * One tide table point that gives a water level at a whole hour.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7OutletTideTimePoint : IFogSpecialTablePoint
  {
    int Hour { get; set; }

    double WaterLevel { get; set; }
  }
}
