/*
 * A buffer row that links a Hystem parameter row, by HystemId, to a rain gauge and a rain series,
 * with an optional rain start and end and a pre-rain value.
 */
namespace FOG.Project.HystemExtran7
{
  using System;

  internal interface IHe7HystemRainAssignment : FOG.Interfaces.IFogParameterBuffer
  {
    string HystemId { get; set; }

    string RaingaugeId { get; set; }

    string Comments { get; set; }

    string RainserieId { get; set; }

    DateTime? RainStart { get; set; }

    DateTime? RainEnd { get; set; }

    /// <summary>
    /// Format is in [h] = (Extended.TimeSpan)
    /// </summary>
    double? PreRain { get; set; }
  }
}
