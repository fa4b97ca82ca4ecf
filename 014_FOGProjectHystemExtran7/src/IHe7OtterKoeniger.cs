/*
 * Settings for one Otter-Koeniger run: a KOSTRA recurrence interval, a maximum rain duration and
 * start, the method for assigning rain amounts, a batch file count and name, the ids of the
 * Extran, Hystem and KOSTRA parameter sets it uses, an idle time, a model data file, and the
 * result database and screen output options.
 */
namespace FOG.Project.HystemExtran7
{
  using System;
  using FOG.Interfaces;

  internal interface IHe7OtterKoeniger : IFogParameter
  {
    string Name { get; set; }

    string Comments { get; set; }

    // KOSTRA parameter:    check connected html
    double? RecurrenceInterval { get; set; }

    double? MaxRainDuration { get; set; }

    DateTime? BeginRain { get; set; }

    // Regenaseriensimulation parameter:    check connected html
    He7OtterKoenigerAssignRainAmountMethodType? MethodForRainAmountAssignment { get; set; }

    int NumberBatchFiles { get; set; }

    string BatchFile { get; set; }

    string ExtranParameterSetId { get; set; }

    string HystemParameterSetId { get; set; }

    string KostraParameterSetId { get; set; }

    int IdleTime { get; set; }

    string ModelDataFile { get; set; }

    // result settings:    check connected html
    string ResultDatabase { get; set; }

    bool? ScreenOutput { get; set; }
  }
}
