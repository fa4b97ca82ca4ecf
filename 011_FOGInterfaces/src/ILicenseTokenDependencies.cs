/*
 * Collects the names of the modules that make up a license token, added one name at a time.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface ILicenseTokenDependencies
    {
        void AddConstitutingModuleName(string moduleName);

        IEnumerable<string> ConstitutingModuleNames { get;}
    }
}
