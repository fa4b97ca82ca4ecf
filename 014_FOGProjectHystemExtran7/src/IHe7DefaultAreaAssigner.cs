/*
 * Contract for linking a constructed-area runoff source to a connection point.
 */
namespace FOG.Project.HystemExtran7
{
  internal interface IHe7DefaultAreaAssigner
  {
    void AssignAreaToConnectionPoint(IHe7ConstructedAreaRunoffSource runoffSource);
  }
}
