// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (AoInitializeClass).
namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>
    /// The host's licence initialisation. The stand-in holds no licence of the host: every product
    /// code is reported unavailable and nothing is initialised.
    /// </summary>
    public class AoInitializeClass : IAoInitialize
    {
        public esriLicenseStatus Initialize(esriLicenseProductCode ProductCode) => esriLicenseStatus.esriLicenseUnavailable;

        public esriLicenseStatus IsProductCodeAvailable(esriLicenseProductCode ProductCode) => esriLicenseStatus.esriLicenseUnavailable;

        public esriLicenseProductCode InitializedProduct() => 0;

        public void Shutdown()
        {
        }
    }
}
