/*
 * Constant or Periodic evaporation; the codes start at 1, so the default value 0 names no member.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum He7EvaporationType : short
    {
        Constant = 1,
        Periodic = 2
    }
}
