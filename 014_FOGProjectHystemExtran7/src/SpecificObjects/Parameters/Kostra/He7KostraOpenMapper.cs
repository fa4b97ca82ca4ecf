namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Kostra
{
    /// <summary>
    /// One Kostra record as the open model database holds it. Each member is named exactly as its
    /// column, so the names also serve as the column keys of the Kostra rows.
    /// </summary>
    internal sealed class He7KostraOpenMapper
    {
        public string KostraID { get; set; }
        public string Remark { get; set; }
        public He7PeroidOfYear? TimeOfYear { get; set; }
        public int? Line { get; set; }
        public int? Column { get; set; }
        public EHe7KostraType? Type { get; set; }
        public double? T1D15min { get; set; }
        public double? T1D60min { get; set; }
        public double? T1D12std { get; set; }
        public double? T1D24std { get; set; }
        public double? T1D48std { get; set; }
        public double? T1D72std { get; set; }
        public double? T100D15min { get; set; }
        public double? T100D60min { get; set; }
        public double? T100D12std { get; set; }
        public double? T100D24std { get; set; }
        public double? T100D48std { get; set; }
        public double? T100D72std { get; set; }
    }
}
