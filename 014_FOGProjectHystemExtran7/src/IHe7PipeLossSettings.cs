/*
 * Pipe loss settings giving the number of sewer connections and street inlets per 100.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7PipeLossSettings : IFogSettings
  {
    int SewerConnectionsPer100 { get; set; }

    int StreetInletsPer100 { get; set; }
  }
}
