/*
 * License state with Invalid as the zero default, so an unset license reads as invalid; Demo and
 * Full follow.
 */
namespace FOG.Interfaces
{
    public enum FogLicenseType
    {
        Invalid,

        Demo,

        Full
    }
}
