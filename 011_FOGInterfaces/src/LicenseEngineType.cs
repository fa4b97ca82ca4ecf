/*
 * Names the license engine kinds as a plain int-backed enum.
 */
namespace FOG.Interfaces
{
    public enum LicenseEngineType
    {
        /// <summary>
        /// Unknown is 0, so an unassigned value of this type reads as Unknown.
        /// </summary>
        Unknown,
        HystemExtran,
        MouseEpanet
    }
}
