/*
 * Holds one name prefix per element kind, covering manholes, pipes, external areas, catchments,
 * buildings, roads, green and water areas, and point flow sources, plus GetPrefixFogElementName,
 * which takes an element name and returns a string.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7PrefixSettings : IFogSettings
  {
    string GetPrefixFogElementName(string elementName);

    string ManholePrefix { get; set; }

    string PipePrefix { get; set; }

    string ExternalAreaPrefix { get; set; }

    string CatchmentPrefix { get; set; }

    string BuildingPrefix { get; set; }

    string RoadPrefix { get; set; }

    string GreenPrefix { get; set; }

    string WaterPrefix { get; set; }

    string PointFlowSourcePrefix { get; set; }
  }
}
