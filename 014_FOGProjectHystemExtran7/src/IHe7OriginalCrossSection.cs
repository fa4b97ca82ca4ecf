/*
 * A cross section that carries an extra Opened flag.
 */
namespace FOG.Project.HystemExtran7
{
  internal interface IHe7OriginalCrossSection : IHe7CrossSection
  {
    bool Opened { get; set; }
  }
}
