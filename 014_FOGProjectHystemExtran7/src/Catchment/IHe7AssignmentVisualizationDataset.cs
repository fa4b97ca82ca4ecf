using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment
{
  /// <summary>
  /// Dataset of the lines that show the assignments of a HystemExtran 7 project.
  /// </summary>
  public interface IHe7AssignmentVisualizationDataset : IFogConnectionRowDataset
  {
  }
}
