// Stand-in for the licence library (LicProtector): its status codes. Only ok, which the program
// compares with, and the codes the stand-in answers with are here; their values are the library's
// return codes, which the program's own OBREREX.License.LicenseProtectorStatus repeats.
namespace LicProtector
{
    /// <summary>
    /// Result of a library call; ok is the only passing code.
    /// </summary>
    public enum LicenseProtectorStatus
    {
        ok = 0,
        lpNoLicFileAccess = 128,
        lpKeyNotReadable = 258,
        lpInvalidLicFile = 2048
    }
}
