/*
 * License languages are numbered from one, so the default value zero names no member.
 */
namespace FOG.Interfaces
{
    public enum LicenseLanguage
    {
        English = 1,
        German = 2,
        Norwegian = 3,
        Chinese = 4,
    }
}
