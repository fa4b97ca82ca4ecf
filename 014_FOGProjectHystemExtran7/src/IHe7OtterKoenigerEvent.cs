/*
 * One event of an Otter-Koeniger parameter set, linked by its parameter set id, with a begin,
 * duration, rain amount, calculate and result flags, a number, a duration period, and rule, series
 * and remark texts.
 */
namespace FOG.Project.HystemExtran7
{
  using System;
  using FOG.Interfaces;

  internal interface IHe7OtterKoenigerEvent : IFogParameter
  {
    string Name { get; set; }

    string OtterKoenigerParameterSetId { get; set; }

    DateTime? Begin { get; set; }

    TimeSpan Duration { get; set; }

    bool? Calculate { get; set; }

    bool? ResultExists { get; set; }

    int Number { get; set; }

    double? RainAmount { get; set; }

    int DurationPeriod { get; set; }

    string SingleRule { get; set; }

    string RainSeries { get; set; }

    string Remark { get; set; }
  }
}
