/*
 * Checks one network object, passed as a pipe, for whether it has a structure.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7HasStructureChecker
  {
    bool HasStructure(IFogObject pipe);
  }
}
