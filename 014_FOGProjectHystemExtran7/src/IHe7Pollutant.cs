/*
 * A named pollutant parameter row with a comment.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  public interface IHe7Pollutant : IFogParameter
  {
    string Comment { get; set; }

    string Name { get; set; }
  }
}
