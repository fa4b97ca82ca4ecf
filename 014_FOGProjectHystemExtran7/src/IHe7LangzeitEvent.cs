namespace FOG.Project.HystemExtran7
{
  using System;
  using FOG.Interfaces;

  /// <summary>
  /// One event of a long-term run, tied to its parent set through LangzeitParameterSetId.
  /// </summary>
  internal interface IHe7LangzeitEvent : IFogParameter
  {
    /// <summary>
    /// new hides the inherited Name member; code that goes through the base interface reaches the
    /// base member instead.
    /// </summary>
    new string Name { get; set; }

    /// <summary>
    /// Id of the IHe7Langzeit set this event belongs to.
    /// </summary>
    string LangzeitParameterSetId { get; set; }

    /// <summary>
    /// StundenFlaechenregenhoehe / UFR in [l / (s ha)]
    /// </summary>
    double? UnitAreaRainfallRate { get; set; }

    /// <summary>
    /// RegenhoeheKostra Niederschlag                               double  in [mm]
    /// </summary>
    double? RainAmount { get; set; }

    /// <summary>
    /// TimeBegin
    /// MinutenBeginn StundenBeginn                                 TimeSpan
    /// </summary>
    DateTime? Begin { get; set; }

    /// <summary>
    /// Regenintensität Niederschlagsdauer in [min]                 TimeSpan
    /// </summary>
    TimeSpan Duration { get; set; }

    /// <summary>
    /// Wiederkehrzeit N                                            double
    /// </summary>
    double? Frequency { get; set; }

    /// <summary>
    /// Berechnung? Rechnung ausführen                              bool
    /// </summary>
    bool? Calculate { get; set; }

    /// <summary>
    /// ErgebnisVorhanden                                           bool
    /// </summary>
    bool? ResultExists { get; set; }

    /// <summary>
    /// EinzelnummerBlockregenBemessung                             int
    /// </summary>
    int? Number { get; set; }

    /// <summary>
    /// RegenreiheAuswahl                                           string
    /// </summary>
    string SingleRule { get; set; }

    /// <summary>
    /// KostraZifferAuswahl                                         string
    /// </summary>
    string RainSeries { get; set; }

    /// <summary>
    /// Remark
    /// </summary>
    string Remark { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 5 min.   double
    /// </summary>
    double? RainAmount5 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 10 min.   double
    /// </summary>
    double? RainAmount10 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 15 min.   double
    /// </summary>
    double? RainAmount15 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 20 min.   double
    /// </summary>
    double? RainAmount20 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 30 min.   double
    /// </summary>
    double? RainAmount30 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 45 min.   double
    /// </summary>
    double? RainAmount45 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 60 min.   double
    /// </summary>
    double? RainAmount60 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 90 min.   double
    /// </summary>
    double? RainAmount90 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 120 min.   double
    /// </summary>
    double? RainAmount120 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 180 min.   double
    /// </summary>
    double? RainAmount180 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 240 min.   double
    /// </summary>
    double? RainAmount240 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 360 min.   double
    /// </summary>
    double? RainAmount360 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 480 min.   double
    /// </summary>
    double? RainAmount480 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 720 min.   double
    /// </summary>
    double? RainAmount720 { get; set; }

    /// <summary>
    /// Rain amount in [mm] and duration of 1440 min.  double
    /// </summary>
    double? RainAmount1440 { get; set; }

    /// <summary>
    /// RecurrenceInterval for a rainfall of 5min length.     double
    /// </summary>
    double? RecurrenceInterval5 { get; set; }

    /// <summary>
    /// RecurrenceInterval for a rainfall of 10min length.    double
    /// </summary>
    double? RecurrenceInterval10 { get; set; }

    /// <summary>
    /// RecurrenceInterval for a rainfall of 15min length.    double
    /// </summary>
    double? RecurrenceInterval15 { get; set; }

    /// <summary>
    /// Same pairing as above: the number is the rain duration in minutes, so 20 pairs with
    /// RainAmount20.
    /// </summary>
    double? RecurrenceInterval20 { get; set; }

    double? RecurrenceInterval30 { get; set; }

    double? RecurrenceInterval45 { get; set; }

    double? RecurrenceInterval60 { get; set; }

    double? RecurrenceInterval90 { get; set; }

    double? RecurrenceInterval120 { get; set; }

    double? RecurrenceInterval180 { get; set; }

    double? RecurrenceInterval240 { get; set; }

    double? RecurrenceInterval360 { get; set; }

    double? RecurrenceInterval480 { get; set; }

    double? RecurrenceInterval720 { get; set; }

    double? RecurrenceInterval1440 { get; set; }
  }
}
