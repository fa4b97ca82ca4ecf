/*
 * Looks up the installed HystemExtran engines below HKLM in both the 64-bit and the 32-bit
 * registry view and keeps each installation whose folder actually holds HystemExtran.exe.
 * ReadLocations lazily walks the version subkeys of one view. FindAllValidEngineLocations merges
 * both views by engine path, ignoring case, and sorts by the executable's file version. The
 * expected version is the assembly version of the native data library and is copied onto each
 * location without filtering anything here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace FOG.Project.HystemExtran7.Simulation
{
    /// <summary>
    /// Finds the installed simulation engines in the registry: below the engine key each installed
    /// version has a key named by its version whose "Directory" value is the installation folder.
    /// The engine is expected in the version the native model library of this program writes.
    /// </summary>
    internal class He7SimulationEngineVersionsLocator : IHe7SimulationEngineVersionsLocator
    {
        /// <summary>
        /// A path below HKEY_LOCAL_MACHINE, opened in each registry view.
        /// </summary>
        private const string ENGINE_KEY_NAME = "Software\\Evdania Gmbh\\HystemExtran";
        private const string DIRECTORY_VALUE_NAME = "Directory";
        private const string ENGINE_FILE_NAME = "HystemExtran.exe";

        public Version GetExpectedEngineVersion()
        {
            // Taken from the assembly that holds DrosselDO, so it follows whichever version of
            // that library the program loads.
            return typeof(Evdania.Extran.Data.DataObjects.DrosselDO).Assembly.GetName().Version;
        }

        /// <summary>
        /// Locations whose folder holds the engine, newest engine first; a version found in both
        /// registry views is listed once.
        /// </summary>
        public IEnumerable<IHe7SimulationEngineLocation> FindAllValidEngineLocations(Version expectedVersion)
        {
            // Keyed by engine path, ignoring case. The same executable reached through both views
            // or through two version keys is kept once, and since the 64-bit view is read first,
            // its entry wins.
            var locations = new Dictionary<string, He7SimulationEngineLocation>(StringComparer.OrdinalIgnoreCase);
            foreach (var view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                foreach (var location in ReadLocations(view, expectedVersion))
                {
                    if (!locations.ContainsKey(location.Path))
                    {
                        locations.Add(location.Path, location);
                    }
                }
            }
            // Sorted by the executable's file version, not by the registry key name. ToList runs
            // both registry walks right here.
            return locations.Values.OrderByDescending(location => location.FoundVersion).ToList();
        }

        private static IEnumerable<He7SimulationEngineLocation> ReadLocations(RegistryView view, Version expectedVersion)
        {
            // Because this is an iterator, both keys stay open until the caller finishes or
            // disposes the enumeration.
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
            using (var engineKey = baseKey.OpenSubKey(ENGINE_KEY_NAME))
            {
                if (engineKey == null)
                {
                    // An engine key missing from this view yields no locations.
                    yield break;
                }
                foreach (var versionKeyName in engineKey.GetSubKeyNames())
                {
                    Version registryVersion;
                    // Key names that are not versions are skipped: "7.2.1" parses, but "7" and
                    // "Settings" do not.
                    if (!Version.TryParse(versionKeyName, out registryVersion))
                    {
                        continue;
                    }
                    string directory;
                    using (var versionKey = engineKey.OpenSubKey(versionKeyName))
                    {
                        // A vanished subkey or a value that is missing or not a string gives null,
                        // and the key is skipped.
                        directory = versionKey?.GetValue(DIRECTORY_VALUE_NAME) as string;
                    }
                    if (string.IsNullOrEmpty(directory))
                    {
                        continue;
                    }
                    var enginePath = Path.Combine(directory, ENGINE_FILE_NAME);
                    if (!File.Exists(enginePath))
                    {
                        continue;
                    }
                    var fileVersion = FileVersionInfo.GetVersionInfo(enginePath);
                    // FoundRegistryVersion keeps the key name, while FoundVersion is built from
                    // the four file-version parts of the executable, so the two can differ.
                    yield return new He7SimulationEngineLocation(enginePath)
                    {
                        ExpectedVersion = expectedVersion,
                        FoundRegistryVersion = registryVersion,
                        FoundVersion = new Version(fileVersion.FileMajorPart, fileVersion.FileMinorPart,
                                                   fileVersion.FileBuildPart, fileVersion.FilePrivatePart)
                    };
                }
            }
        }
    }
}
