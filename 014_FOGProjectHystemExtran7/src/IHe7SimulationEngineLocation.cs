/*
 * Describes one simulation engine location at Path with four settable versions and read-only
 * IsNewest and IsOlderThanExpected flags. It also offers a compatibility check and Validate.
 */
namespace FOG.Project.HystemExtran7
{
    public interface IHe7SimulationEngineLocation
    {
        string Path { get; }

        System.Version ExpectedVersion { get; set; }

        System.Version FoundRegistryVersion { get; set; }

        System.Version FoundVersion { get; set; }

        System.Version NewestVersionFound { get; set; }

        bool IsNewest { get; }

        bool IsOlderThanExpected { get; }

        bool IsCompatibleWithExpectation();

        void Validate();
    }
}
