/*
 * Describes sewage treatment at a manhole for one named pollutant, given as an expression with a
 * treatment type; Reset takes the pollutant to apply.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  public interface IHe7ManholeSewageTreatment : IHe7ManholeSewageTreatmentProperties, IFogParameter
  {
    void Reset(IHe7Pollutant pollutant);
  }

  public interface IHe7ManholeSewageTreatmentProperties
  {
    string Name { get; set; }

    string PollutantName { get; set; }

    string ManholeId { get; set; }

    string Expression { get; set; }

    EHe7SewageTreatmentType Type { get; set; }
  }
}
