/*
 * Holds the static results for one manhole under its ID. Every value is nullable, so results that
 * were never read stay null.
 */
using FOG.Interfaces;


namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Results
{
    internal sealed class He7NativeManholeStaticResults : IHe7NativeManholeStaticResults, IDistinguishable
    {
        public string ID { get; set; }

        /// <summary>
        /// These are the peak water level and overflow values, followed by the overflow end,
        /// overflow duration and filling duration.
        /// </summary>
        public double? MaxWaterLevel { get; set; }
        public double? MaxOverflow { get; set; }

        public double? OverflowEnd { get; set; }
        public double? OverflowDuration { get; set; }
        public double? FillingDuration { get; set; }

        /// <summary>
        /// These are the 2D runoff and inflow values, each in a total form and a direct form.
        /// </summary>
        public double? Runoff2D { get; set; }
        public double? Inflow2D { get; set; }
        public double? Runoff2DDirect { get; set; }
        public double? Inflow2DDirect { get; set; }

        /// <summary>
        /// The largest and smallest net 2D runoff values are kept as two separate values.
        /// </summary>
        public double? Runoff2DNetMax { get; set; }
        public double? Runoff2DNetMin { get; set; }

        public double? DryWeaterWaterLevel { get; set; }

        /// <summary>
        /// The Lz-prefixed values form their own group. The counts and state classes are int?,
        /// while the frequencies and volumes are double?.
        /// </summary>
        public double? LzFillingFrequency { get; set; }
        public double? LzOverflowFrequency { get; set; }
        public double? LzFloodingFrequency { get; set; }
        public int? LzStateClassOverflow { get; set; }
        public int? LzStateClassFlooding { get; set; }
        public double? LzAllowedFloodingFrequency { get; set; }
        public int? LzOverflowCount { get; set; }
        public int? LzExceedingAllowedOverflowCount { get; set; }
        public double? LzMaxOverflowVolume { get; set; }
        public double? LzAverageOverflowVolume { get; set; }
    }
}
