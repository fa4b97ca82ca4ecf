/*
 * Discovers project factories in "FOGProject*.dll" assemblies next to this assembly and indexes
 * them by project type and by name, synonyms included, for lookups.
 * CollectAvailableProjectFactories, or AddProjectFactories directly, must run before any property
 * or lookup, because both dictionaries are null until then. Missing types return null and missing
 * names return (ProjectTypes)(-1).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    internal class FogProjectFactories
    {
        /// <summary>
        /// Each key is a factory's ProjectType, so each type maps to exactly one factory.
        /// </summary>
        private Dictionary<ProjectTypes, IFogProjectFactory> FactoriesByType { get; set; }
        /// <summary>
        /// Holds each factory under its Name and under every synonym, so several keys can lead to
        /// one factory.
        /// </summary>
        private Dictionary<string, IFogProjectFactory> FactoriesByName { get; set; }

        public void CollectAvailableProjectFactories()
        {
            var projectFactories = LocateAvailableProjectFactories();
            AddProjectFactories(projectFactories);
        }

        /// <summary>
        /// Loads IFogProjectFactory implementations from matching DLLs in the folder of this
        /// assembly. Any failure is wrapped in an exception whose message names the assembly path.
        /// </summary>
        public static IEnumerable<IFogProjectFactory> LocateAvailableProjectFactories()
        {
            var rootDir = string.Empty;
            try
            {
                var assembly = typeof(FogProjectFactories).Assembly;
                var assemblyPath = assembly.Location;
                rootDir = assemblyPath;
                var loadContext = new FogAbstractPluginLoaderFromDirectory<IFogProjectFactory>
                {
                    DirectoryPath = Path.GetDirectoryName(assemblyPath),
                    AssemblyFileNameFilter = "FOGProject*.dll"
                };

                return loadContext.Load();
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to read assemblies from " + rootDir, ex);
            }
        }
        /// <summary>
        /// ToDictionary throws ArgumentException when two factories share a ProjectType or a Name.
        /// Add throws when a synonym repeats a name or another synonym.
        /// </summary>
        public void AddProjectFactories(IEnumerable<IFogProjectFactory> factories)
        {
            FactoriesByType =
                factories.ToDictionary(factory => factory.ProjectType);

            FactoriesByName =
                factories.ToDictionary(factory => factory.Name);

            foreach (var factoryPair in
                factories.SelectMany(
                factory => factory.SynonimNames,
                (factory, synonim) => new { Synonim = synonim, Factory = factory }))
            {
                FactoriesByName.Add(factoryPair.Synonim, factoryPair.Factory);
            }
        }
        public IEnumerable<ProjectTypes> AvailableProjectTypes
        {
            get { return FactoriesByType.Keys; }
        }

        public IEnumerable<string> AvailableNames
        {
            get { return FactoriesByName.Keys; }
        }
        /// <summary>
        /// Factories are returned as their type configurations; GetProjectTypeConfiguration does
        /// the same for a single type.
        /// </summary>
        public IEnumerable<IFogProjectTypeConfiguration> AvailableProjectTypeConfigurations
        {
            get { return FactoriesByType.Values; }
        }
        /// <summary>
        /// Returns null when no factory has the given type.
        /// </summary>
        public IFogProjectFactory GetProjectFactory(ProjectTypes projectType)
        {
            IFogProjectFactory factory;
            FactoriesByType.TryGetValue(projectType, out factory);
            return factory;
        }
        /// <summary>
        /// Gets the project configuration by type.
        /// </summary>
        /// <param name="projectType">Type of the project.</param>
        /// <returns></returns>
        public IFogProjectTypeConfiguration GetProjectTypeConfiguration(ProjectTypes projectType)
        {
            return GetProjectFactory(projectType);
        }
        /// <summary>
        /// Looks up a name or synonym with the dictionary's default case-sensitive comparison. An
        /// unknown name gives (ProjectTypes)(-1), which callers must check, and a null name throws
        /// ArgumentNullException.
        /// </summary>
        public ProjectTypes GetProjectTypeByEngineName(string name)
        {
            IFogProjectFactory factory;
            FactoriesByName.TryGetValue(name, out factory);
            if (factory == null)
                return (ProjectTypes)(-1);

            return factory.ProjectType;
        }
    }
}
