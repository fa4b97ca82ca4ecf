/*
 * An orifice structure with its orifice type, its bottom line, and its from and to top levels.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  internal interface IHe7OrificeStructure : IStructureObject
  {
    OrificeType OrificeType { get; set; }

    double BottomLine { get; set; }

    double FromTopLevel { get; set; }

    double ToTopLevel { get; set; }
  }
}
