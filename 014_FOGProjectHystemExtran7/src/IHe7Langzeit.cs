namespace FOG.Project.HystemExtran7
{
  using System;
  using FOG.Interfaces;

  /// <summary>
  /// Long-term simulation settings; the string members hold ids of other parameter sets.
  /// </summary>
  internal interface IHe7Langzeit : IFogParameter
  {
    string Name { get; set; }

    He7LangzeitType? Type { get; set; }

    /// <summary>
    /// Bilanzgroesse
    /// </summary>
    He7LangzeitEvaluationType? EvaluationType { get; set; }

    /// <summary>
    /// Ereignisauswahl
    /// </summary>
    He7LangzeitEventSectionType? EventSelectionType { get; set; }

    /// <summary>
    /// ZulUeberschuss
    /// </summary>
    He7LangzeitManholeOverflowVolumeType? ManholeOverflowVolumeType { get; set; }

    He7LangzeitEvidenceIsybau2001? EvidenceIsybau2001 { get; set; }

    He7LangzeitEvidenceIsybau2006? EvidenceIsybau2006 { get; set; }

    string RainSeries { get; set; }

    /// <summary>
    /// Ids of the linked parameter sets, stored as plain strings with no link checked here.
    /// </summary>
    string Zebev { get; set; }

    string Extran { get; set; }

    string Hystem { get; set; }

    // "Fuer jedes Hystem<" und "Extran" Ereignis muss ein KOSTRA Datensatz existieren
    string KostraDataSet { get; set; }

    /// <summary>
    /// (1) Simulationsstart
    /// </summary>
    DateTime? RainBegin { get; set; }

    /// <summary>
    /// (2) Simulationsende
    /// </summary>
    DateTime? RainEnd { get; set; }

    /// <summary>
    /// (3) minutenbezogen KOSTRA Regenhoehe
    /// </summary>
    int? KostraRainDuration { get; set; }

    /// <summary>
    /// (4) Minunten wirksam bei der Ueberruecknahme
    /// </summary>
    double? EffectiveRain { get; set; }

    /// <summary>
    /// (5) Regenmenge in Jahresreihe
    /// </summary>
    double? YearRainSeries { get; set; }

    /// <summary>
    /// Thresholds for picking events; all are nullable, so an unset value stays apart from zero.
    /// </summary>
    double? MinimumRainAmount { get; set; }

    double? MinimumRecurrenceInterval { get; set; }

    double? DryEquivalent { get; set; }

    double? DryPeriod { get; set; }

    /// <summary>
    /// Counts are short, so values above 32767 do not fit.
    /// </summary>
    short? DryWeatherCount { get; set; }

    short? DryWeatherInterval { get; set; }

    bool? DryWeatherNormSeries { get; set; }

    bool? DryWeatherDrySeries { get; set; }

    double? OverflowFrequency { get; set; }

    double? AllowedManholeOverflowVolume { get; set; }

    int? IdleTime { get; set; }

    /// <summary>
    /// Batch file name, used together with NumberOfBatchFiles.
    /// </summary>
    string BatchFile { get; set; }

    /// <summary>
    /// Ergebnis Dateiname
    /// </summary>
    string ResultFile { get; set; }

    EHe7LangzeitRelevantValue? RelevantValue { get; set; }

    // Regendauerstufen f.d blockregenersatz (Auswahl = automatische Stufenanzahl, ansonsten die nachfolgenden)
    EHe7LangzeitModelRainType? ModelRainType { get; set; }

    short? TypeThresholdIgnoreOverflow { get; set; }

    double? ThresholdIgnoreOverflow { get; set; }

    /// <summary>
    /// Nullable; nothing here ties the count to BatchFile.
    /// </summary>
    int? NumberOfBatchFiles { get; set; }

    string ModelDataFile { get; set; } // Hycom Eingangsdatei

    bool? ScreenOutput { get; set; }

    string Remark { get; set; }

    /// <summary>
    /// Nullable, so null is a third state beside true and false.
    /// </summary>
    bool? UseOwnTimePeriod { get; set; }
  }
}
