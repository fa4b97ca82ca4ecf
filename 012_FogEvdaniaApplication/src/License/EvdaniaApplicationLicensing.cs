/*
 * Supplies this application's license checking: each CreateLicenseChecker call builds a
 * multi-location checker that finds license files through a locator tied to the owner application.
 */
using Fog.Application;
using Fog.Evdania.Application.License;
using FOG.Interfaces;

namespace Fog.Evdania.Application.License
{
    /// <inheritdoc />
    internal sealed class EvdaniaApplicationLicensing : FogApplicationLicensing
    {
        public EvdaniaApplicationLicensing(IFogApplication ownerApplication)
            : base(ownerApplication)
        {
        }

        public override IManagingLicenseChecker CreateLicenseChecker()
        {
            return new HeMultilocationLicenseChecker(new EvdaniaLicenseFileLocator(m_ownerApplication));
        }
    }
}
