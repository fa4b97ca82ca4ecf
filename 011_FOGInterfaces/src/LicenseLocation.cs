/*
 * Where a license is held; Unspecified is zero and so is the default.
 */
namespace FOG.Interfaces
{
    public enum LicenseLocation
    {
        Unspecified = 0,
        Local = 1,
        NetworkConcurrent = 2
    }
}
