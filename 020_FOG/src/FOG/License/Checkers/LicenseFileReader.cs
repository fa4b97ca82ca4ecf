/*
 * Declares an internal sealed class with only an empty public constructor.
 */
namespace FOG.License.Checkers {
    internal sealed class LicenseFileReader {
        public LicenseFileReader() {
        }
    }
}
