/*
 * Flags for the connection point reference nullify step covering locked rows, selected areas only,
 * and rows with stormwater treatment connections.
 */
namespace FOG.Project.HystemExtran7
{
  internal interface IHe7NullifyConnectionPointReferenceOptions
  {
    bool OverrideLocked { get; set; }

    bool OnlySelectedAreas { get; set; }

    bool SkipRowsWithStormwaterTreatmentConnection { get; set; }
  }
}
