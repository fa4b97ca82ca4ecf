/*
 * Describes one candidate simulation engine install: its path, the version the caller expects, the
 * versions read from the registry and from the install, and the newest version seen across all
 * candidates. Only Path is set at construction, and the version properties are filled in
 * afterwards. IsCompatibleWithExpectation reads FoundVersion and ExpectedVersion without null
 * checks, so Validate shows whether they are present.
 */
using System;
using FOG.Project.HystemExtran7.Simulation;

namespace FOG.Project.HystemExtran7.Simulation
{
    public class He7SimulationEngineLocation : IHe7SimulationEngineLocation
    {
        public He7SimulationEngineLocation(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
        public Version ExpectedVersion { get; set; }
        public Version FoundRegistryVersion { get; set; }
        public Version FoundVersion { get; set; }
        public Version NewestVersionFound { get; set; }

        public bool IsNewest
        {
            get
            {
                // Version's == compares every component, so 7.2 and 7.2.0 count as different
                // because their Build values are -1 and 0.
                return FoundVersion != null 
                    && NewestVersionFound != null 
                    && FoundVersion == NewestVersionFound;
            }
        }

        /// <summary>
        /// Compatible means the same major and a minor no lower than expected. For example,
        /// expected 7.2 accepts 7.2 or 7.5 but rejects 7.1 and 8.0, and build and revision are
        /// ignored.
        /// </summary>
        public bool IsCompatibleWithExpectation()
        {
            if (FoundVersion.Major != ExpectedVersion.Major)
            {
                return false;
            }
            if (FoundVersion.Minor < ExpectedVersion.Minor)
            {
                return false;
            }
            return true;
        }

        public bool IsOlderThanExpected
        {
            // A missing version on either side counts as older than expected.
            get { return ExpectedVersion == null || FoundVersion == null || ExpectedVersion > FoundVersion; }
        }

        public void Validate()
        {
            if (string.IsNullOrEmpty(Path))
                throw new Exception("Path is empty");
            if (ExpectedVersion == null)
                throw new Exception("Expected version is not specified");
            if (FoundRegistryVersion == null)
                throw new Exception("Registry version is not specified");
            if (FoundVersion == null)
                throw new Exception("Found version is not specified");
        }
    }
}
