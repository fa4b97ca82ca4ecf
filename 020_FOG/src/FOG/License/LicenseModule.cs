/*
 * Immutable pairing of a module type with its internal module name. Both values are fixed by the
 * constructor.
 */
using FOG.Interfaces;

namespace FOG.License
{
    public class LicenseModule
    {
        public LicenseModule(LicenseModuleType moduleType, string internalModuleName)
        {
            ModuleType = moduleType;
            InternalModuleName = internalModuleName;
        }

        public LicenseModuleType ModuleType { get; private set; }

        public string InternalModuleName { get; private set; }
    }
}
