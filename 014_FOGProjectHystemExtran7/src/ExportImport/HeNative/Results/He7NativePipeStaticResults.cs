/*
 * Holds the static results for one pipe under its ID. Every value is nullable, so values that are
 * absent stay null.
 */
using FOG.Interfaces;


namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Results
{
    internal sealed class He7NativePipeStaticResults : IHe7NativePipeStaticResults, IDistinguishable
    {
        public string ID { get; set; }

        /// <summary>
        /// These are the flow and velocity at the maximum filling rate.
        /// </summary>
        public double? FlowRateAtMaxFillingRate { get; set; }
        public double? VelocityAtMaxFillingRate { get; set; }

        /// <summary>
        /// These are the dry-weather flow and velocity, and the water levels at the manholes at
        /// both ends.
        /// </summary>
        public double? DryWeatherFlow { get; set; }
        public double? DryWeatherVelocity { get; set; }
        public double? DryWeatherFromManholeWaterLevel { get; set; }
        public double? DryWeatherToManholeWaterLevel { get; set; }

        /// <summary>
        /// These are the peak results, plus stability, Froude number, capacity utilization,
        /// sedimentation time and the runoff volume at the end.
        /// </summary>
        public double? MaxFlow { get; set; }
        public double? MaxVelocity { get; set; }
        public double? FromManholeMaxWaterLevel { get; set; }
        public double? ToManholeMaxWaterLevel { get; set; }
        /// <summary>
        /// This is the only integer value in this class; all the others are double?.
        /// </summary>
        public int? StabilityIndex { get; set; }
        public double? FroudeNumber { get; set; }
        public double? LowerCapacityUtilization { get; set; }
        public double? UpperCapacityUtilization { get; set; }
        public double? TimeWithSedimentationPercent { get; set; }
        public double? RunoffVolumenAtEnd { get; set; }
    }
}
