/*
 * Checks and applies activation keys under a settable user name. It requests activation overall or
 * for one module with activation parameters, and it returns a serial number.
 */
namespace FOG.Interfaces
{
    /// <summary>
    /// Provides access to license dependent layout dlls.
    /// </summary>
    public interface ILicenseActivator
    {
        string UserName { get; set; }
        bool IsKeyValid(string activationKey);

        void ApplyKey(string activationKey);

        void RequestActivation(IActivationParameters activationParameters);

        void RequestModuleActivation(LicenseModuleType moduleType, IActivationParameters activationParameters);

        string GetSerialNumber();
    }
}
