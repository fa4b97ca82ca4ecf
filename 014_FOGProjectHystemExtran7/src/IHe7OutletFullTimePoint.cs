/*
 * One special table point that gives a water level at a time offset.
 */
namespace FOG.Project.HystemExtran7
{
  using System;
  using FOG.Interfaces;

  internal interface IHe7OutletFullTimePoint : IFogSpecialTablePoint
  {
    TimeSpan Time { get; set; }

    double WaterLevel { get; set; }
  }
}
