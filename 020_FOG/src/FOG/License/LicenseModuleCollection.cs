/*
 * Lookup from module type to at most one module.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.License
{
    public class LicenseModuleCollection
    {
        private readonly Dictionary<LicenseModuleType, LicenseModule> m_modules = new Dictionary<LicenseModuleType, LicenseModule>();

        public void Add(LicenseModule module)
        {
            // Dictionary.Add throws ArgumentException when a module of the same type was already
            // added.
            m_modules.Add(module.ModuleType, module);
        }

        public LicenseModule this[LicenseModuleType moduleType]
        {
            get
            {
                LicenseModule module;
                // An unknown type returns null instead of throwing, because TryGetValue leaves
                // module at its default.
                m_modules.TryGetValue(moduleType, out module);
                return module;
            }
        }
    }
}
