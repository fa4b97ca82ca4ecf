using System;

namespace FOG.Interfaces
{
    public interface ILicenseToken: IDisposable
    {
        /// <summary>
        /// Module that the token holds; dispose the token to release the licence.
        /// </summary>
        LicenseModuleType LicenseType { get;}

        /// <summary>
        /// Gets the internal module name used for licensing.
        /// </summary>
        string InternalModuleName { get;}

        LicenseLocation Location { get;}

        /// <summary>
        /// Check Allowed before using the module; IsDemoMode shows if it runs in demo mode.
        /// </summary>
        bool Allowed { get;}

        bool IsDemoMode { get; }

        string LicenseDescription { get;}
    }
}
