/*
 * Holds three settable flags passed with every request to clear connection-point references, such
 * as the Nullify methods of assignable datasets.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    public class He7NullifyConnectionPointReferenceOptions : IHe7NullifyConnectionPointReferenceOptions
    {
        public bool OverrideLocked { get; set; }
        public bool OnlySelectedAreas { get; set; }
        public bool SkipRowsWithStormwaterTreatmentConnection { get; set; }
    }
}
