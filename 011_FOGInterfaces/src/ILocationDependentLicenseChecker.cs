namespace FOG.Interfaces
{
    public interface ILocationDependentLicenseChecker : ILicenseChecker
    {
        /// <summary>
        /// Determines whether this instance is able to serve licenses of the given type.
        /// </summary>
        bool HandlesModuleType(LicenseModuleType moduleType);
    }
}
