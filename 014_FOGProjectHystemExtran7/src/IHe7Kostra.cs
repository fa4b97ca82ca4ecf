namespace FOG.Project.HystemExtran7
{
  /// <summary>
  /// KOSTRA design storm rain depths for return periods T1 and T100 at six durations each.
  /// </summary>
  internal interface IHe7Kostra : FOG.Interfaces.IFogParameter
  {
    /// <summary>
    /// "1": KOSTRA 1, "2": KOSTRA 2 - 5, "3": KOSTRA 6
    /// </summary>
    EHe7KostraType? Type { get; set; }

    /// <summary>
    /// 7-10
    /// </summary>
    int? Column { get; set; }

    string Comment { get; set; }

    /// <summary>
    /// KOSTRA Zeile / Zeilen [1-4]
    /// </summary>
    int? Line { get; set; }

    string Name { get; set; }

    /// <summary>
    /// Rain amount for 72h storm with T100
    /// </summary>
    double? T100d72std { get; set; }

    /// <summary>
    /// Rain amount for 60min storm with T100
    /// </summary>
    double? T100d60min { get; set; }

    /// <summary>
    /// Rain amount for 48h storm with T100
    /// </summary>
    double? T100d48std { get; set; }

    /// <summary>
    /// Rain amount for 24h storm with T100
    /// </summary>
    double? T100d24std { get; set; }

    /// <summary>
    /// Rain amount for 12h storm with T100
    /// </summary>
    double? T100d12std { get; set; }

    /// <summary>
    /// Rain amount for 15min storm with T100
    /// </summary>
    double? T100d15min { get; set; }

    /// <summary>
    /// Rain amount for 72h storm with T1
    /// </summary>
    double? T1d72std { get; set; }

    /// <summary>
    /// Rain amount for 60min storm with T1
    /// </summary>
    double? T1d60min { get; set; }

    /// <summary>
    /// Rain amount for 48h storm with T1
    /// </summary>
    double? T1d48std { get; set; }

    /// <summary>
    /// Rain amount for 24h storm with T1
    /// </summary>
    double? T1d24std { get; set; }

    /// <summary>
    /// Rain amount for 12h storm with T1
    /// </summary>
    double? T1d12std { get; set; }

    /// <summary>
    /// Rain amount for 15min storm with T1
    /// </summary>
    double? T1d15min { get; set; }

    /// <summary>
    /// Time period of KOSTRA Table; Summer: 1: May-Oct, 2: Jun-Sep, Winter: 3 Nov-Apr, 4 Dec-Feb
    /// </summary>
    He7PeroidOfYear? TimeOfYear { get; set; }
  }
}
