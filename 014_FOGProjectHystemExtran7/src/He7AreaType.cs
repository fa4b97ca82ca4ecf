/*
 * Sealed or Unsealed area, as public short codes 0 and 1.
 */
namespace FOG.Project.HystemExtran7
{
    public enum He7AreaType : short
    {
        Sealed = 0,
        Unsealed = 1
    }
}
