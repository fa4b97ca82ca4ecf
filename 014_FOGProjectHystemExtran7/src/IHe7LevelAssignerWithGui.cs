/*
 * Adds a step that adjusts manhole surface levels to ground level, taking a caption.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  public interface IHe7LevelAssignerWithGui : ILevelAssignerWithGui
  {
    void AdjustManholeSurfaceLevelToGroundLevel(string caption);
  }
}
