/*
 * Base for application licensing that keeps the owning application for derived types and leaves
 * creating the license checker to them.
 */
using FOG.Interfaces;

namespace Fog.Application
{
    public abstract class FogApplicationLicensing : IFogApplicationLicensing
    {
        protected readonly IFogApplication m_ownerApplication;

        protected FogApplicationLicensing(IFogApplication ownerApplication)
        {
            m_ownerApplication = ownerApplication;
        }

        public abstract IManagingLicenseChecker CreateLicenseChecker();
    }
}
