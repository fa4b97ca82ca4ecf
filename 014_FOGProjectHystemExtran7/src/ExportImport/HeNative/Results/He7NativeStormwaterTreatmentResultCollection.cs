/*
 * A typed collection of stormwater treatment results, with nothing of its own beyond the inherited
 * behaviour. Alongside it is the record type that stores one such result, filled in by the maximum
 * pass of the result importer.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Results
{
    internal sealed class He7NativeStormwaterTreatmentResultCollection :
        He7NativeStaticResultsCollection<IHe7NativeStormwaterTreatmentResults>
    {
        public He7NativeStormwaterTreatmentResultCollection()
        {
        }
    }

    internal sealed class He7NativeStormwaterTreatmentStaticResult : IHe7NativeStormwaterTreatmentResults, IDistinguishable
    {
        /// <summary>
        /// Set from the source element's name, and the value by which records are told apart.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// All values are nullable; any value that is never assigned stays null.
        /// </summary>
        public double? SurfaceRunoff { get; set; }

        public double? Infiltration { get; set; }

        public double? ResidualVolume { get; set; }

        public double? MaxVolume { get; set; }

        public double? SewerRunoff { get; set; }

        public double? Inflow { get; set; }
    }
}
