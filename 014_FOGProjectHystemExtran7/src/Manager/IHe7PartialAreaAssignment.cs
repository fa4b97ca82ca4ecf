/*
 * A single-connection runoff area assignment that adds the sewer type of the connection point.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  public interface IHe7PartialAreaAssignment : IFogSingleConnectionRunoffAreaAssignment
  {
    HeSewerType ConnectionPointType { get; set; }
  }
}
