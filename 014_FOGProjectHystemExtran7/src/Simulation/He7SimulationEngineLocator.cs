/*
 * Chooses the simulation engine install to run. It asks a versions locator for the expected
 * version and the list of valid installs, takes the first compatible entry, and stamps it with the
 * version of the first entry in the list. It throws when the list is empty or holds no compatible
 * entry, and it validates the first entry and the chosen one before returning.
 */
using System;
using System.Linq;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Simulation;

namespace FOG.Project.HystemExtran7.Simulation
{
    class He7SimulationEngineLocator
    {
        public IHe7SimulationEngineVersionsLocator VersionsLocator { get; set; }

        public IHe7SimulationEngineLocation FindEngine()
        {
            // A locator assigned before the call is kept, otherwise the default one is created and
            // stays assigned for later calls.
            if (VersionsLocator == null)
            {
                VersionsLocator = new He7SimulationEngineVersionsLocator();
            }

            var expectedVersion = VersionsLocator.GetExpectedEngineVersion();
            var locations = VersionsLocator.FindAllValidEngineLocations(expectedVersion).ToList();

            // The list order decides which compatible install wins, because the first match is
            // taken.
            var bestCompatibleLocation = locations.FirstOrDefault(location => location.IsCompatibleWithExpectation());
            var newestLocation = locations.FirstOrDefault(); //returns already the freshest version

            if (newestLocation != null && bestCompatibleLocation != null)
            {
                bestCompatibleLocation.NewestVersionFound = newestLocation.FoundVersion;
            }

            // Only an empty list reaches this branch, so expectedVersion is the only version
            // available for the message.
            if(newestLocation == null)
                throw new FogSimulationException(string.Format(Resources.NO_COMPATIBLE_VERSION_OF_HE_FOUND,
                    GetProductVersionFromAssemblyVersion(expectedVersion),
                    $"{expectedVersion.Major}.x"));

            ValidateFoundLocations(bestCompatibleLocation, newestLocation);

            return bestCompatibleLocation;
        }

        private static void ValidateFoundLocations(IHe7SimulationEngineLocation bestCompatibleLocation, IHe7SimulationEngineLocation newestLocation)
        {
            // The first entry is validated before its ExpectedVersion is used in the message, so a
            // missing version fails with a clear exception instead of a null dereference.
            newestLocation.Validate();
            if (bestCompatibleLocation == null)
                throw new FogSimulationException(string.Format(Resources.NO_COMPATIBLE_VERSION_OF_HE_FOUND,
                    GetProductVersionFromAssemblyVersion(newestLocation.ExpectedVersion),
                    $"{newestLocation.ExpectedVersion.Major}.x"));

            bestCompatibleLocation.Validate();
        }

        public static string GetProductVersionFromAssemblyVersion(Version version) =>
            $"{version.Major}.{version.Minor}";
    }
}
