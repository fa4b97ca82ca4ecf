/*
 * Licensable modules are numbered from one, so the default zero names no member.
 */
namespace FOG.Interfaces
{
    public enum LicenseModuleType
    {
        HystemExtran = 1,
        OverlayGen = 2
    }

}
