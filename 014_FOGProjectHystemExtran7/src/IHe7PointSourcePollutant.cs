/*
 * A pollutant entering at a point source, with a concentration and a time pattern id; its
 * properties sit in their own interface, and Reset takes a pollutant.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  public interface IHe7PointSourcePollutant : IHe7PointSourcePollutantProperties, IFogParameter
  {
    void Reset(IHe7Pollutant pollutant);
  }

  public interface IHe7PointSourcePollutantProperties
  {
    string Name { get; set; }

    string PollutantName { get; set; }

    string Comments { get; set; }

    double? Concentration { get; set; }

    string PointSourceId { get; set; }

    string TimePatternId { get; set; }
  }
}
