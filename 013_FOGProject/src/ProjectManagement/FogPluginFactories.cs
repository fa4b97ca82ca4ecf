/*
 * Finds plugin factory assemblies next to the running assembly, or takes factories it is given,
 * then turns them into plugin instances for a project structure and asks those plugins for data.
 * Calls must follow this order: first fill the factory list, then run InstantiatePlugins, then use
 * the query methods. Each query asks every held plugin for the method provider of one
 * PluginMethodType. It uses the provider only if it has the expected interface. The query methods
 * then either join all results in plugin order or, for object controls, return the first match.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using FOG.Common;
using FOG.Interfaces;
using FOG.Common.Utilities;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// Holds two pieces of state: the factory list, which is replaced as a whole, and the plugin
    /// list, which builds up across calls to InstantiatePlugins.
    /// </summary>
    public class FogPluginFactories : IFogPluginFactories
    {
        #region Members  

        /// <summary>
        /// Filled only by InstantiatePlugins, which never adds null and keeps at most one plugin
        /// for each plugin name. List order decides both result order and which plugin wins in
        /// GetObjectControl.
        /// </summary>
        private readonly List<IPlugin> m_plugins;

        #endregion

        #region Properties

        /// <summary>
        /// Stays null until CollectAvailablePluginFactories or AddPluginFactories runs. If
        /// InstantiatePlugins is called before that, its foreach throws a NullReferenceException.
        /// </summary>
        public List<IPluginFactory> ListFactories { get; private set; }

        #endregion

        #region Constructors

        public FogPluginFactories()
        {
            m_plugins = new List<IPlugin>();
        }

        #endregion

        #region Methodes  

        /// <summary>
        /// Replaces any earlier factory list rather than adding to it. If the assembly directory
        /// does not exist, the list ends up empty.
        /// </summary>
        public void CollectAvailablePluginFactories()
        {
            var factories = CollectPluginFactories();
            ListFactories = factories.ToList();
        }

        /// <summary>
        /// Copies the given sequence into a new list, so later changes to the caller's collection
        /// are not seen here. It also throws away factories that were collected before.
        /// </summary>
        public void AddPluginFactories(IEnumerable<IPluginFactory> factories)
        {
            ListFactories = factories.ToList();
        }

        /// <summary>
        /// Looks in the folder of the executing assembly, not the current working directory, so
        /// plugins must sit beside this assembly.
        /// </summary>
        private IEnumerable<IPluginFactory> CollectPluginFactories()
        {
            // GetDirectoryName can return null, for example for a root path. That case is turned
            // into an empty string before the existence check.
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (string.IsNullOrEmpty(path))
            {
                path = string.Empty;
            }
            var directoryPath = path;
            if (!FileSystemContext.Default.DirectoryExists(directoryPath))
            {
                return Enumerable.Empty<IPluginFactory>();
            }

            // create an instance of a fog plugin loader and load the desired fog plugins
            var pluginLoader = new FogAbstractPluginLoaderFromDirectory<IPluginFactory>
            {
                DirectoryPath = directoryPath,
                AssemblyFileNameFilter = "*Plugin.dll",
            };

            // The file name filter only picks assemblies whose names end in "Plugin.dll", such as
            // "FloodPlugin.dll"; other DLLs in the folder are ignored.
            return pluginLoader.Load();
        }

        /// <summary>
        /// Can be called again for another structure: plugins with new names are added, and a
        /// plugin with a name already held replaces the old one.
        /// </summary>
        public void InstantiatePlugins(IFogStructure structure)
        {
            foreach (var factory in ListFactories)
            {
                // Dirty fix, due to false license usage. Maybe some day we need this more flexible. but now...come on.

                bool isLicenseOk = true;
                // The factory named "He7Flooding2D" yields a plugin only when the project type is
                // HystemExtran7. For every other factory the flag stays true.
                if(factory.PluginName.Equals("He7Flooding2D"))
                {
                    isLicenseOk = structure.Project.ProjectType == ProjectTypes.HystemExtran7;
                }

                // Returns null when the flag is false; a factory may also return null itself.
                // Either way nothing is added.
                var plugin = InstantiatePlugin(structure, factory, isLicenseOk);

                if (plugin != null)
                {
                    // Delete double instance
                    if (m_plugins.Any(p => p.PluginFactory.PluginName.Equals(plugin.PluginFactory.PluginName)))
                    {
                        // The loop variable is copied into a local before it is used in the
                        // lambda.
                        var tempFactory = factory;
                        var existingPlugin = m_plugins.First(item => tempFactory.PluginName.Equals(item.PluginFactory.PluginName));
                        m_plugins.Remove(existingPlugin);
                    }
                    // A replaced plugin is removed and its successor is appended at the end of the
                    // list, so it moves behind plugins that were added later.
                    m_plugins.Add(plugin);
                }
            }
        }

        /// <summary>
        /// Public and static, so callers can create a single plugin without changing the held list.
        /// The flag is checked before the factory is touched.
        /// </summary>
        public static IPlugin InstantiatePlugin(IFogStructure structure, IPluginFactory factory, bool isLicenseOk)
        {
            if (!isLicenseOk) return null;
            return factory.InstantiatePlugin(structure);
        }

      



        /// <summary>
        /// Only plugins whose InitDefaultData provider implements IDefaultDataCreator write data.
        /// They run in list order, so a later plugin sees what earlier ones inserted.
        /// </summary>
        public void ExecuteInsertDefaultData(IFogStructure structure)
        {
            foreach (IPlugin plugin in m_plugins)
            {
                if (plugin != null)
                {
                    IPluginMethodProvider methodProvider = plugin.GetPluginMethodProviderByType(PluginMethodType.InitDefaultData);
                    // The is test also fails on null, so a plugin without this provider is skipped
                    // quietly.
                    if (methodProvider != null && methodProvider is IDefaultDataCreator)
                    {
                        ((IDefaultDataCreator)methodProvider).InsertDefaultData(structure);
                    }
                }
            }
        }

        /// <summary>
        /// The target list is passed unchanged to each provider. The results are joined, not
        /// merged, so sets with the same name from two plugins both appear.
        /// </summary>
        public List<IFogParameterSet> GetListPluginParameterSets(IFogParameterSets targetParentParametersetList)
        {
            List<IFogParameterSet> retVal = new List<IFogParameterSet>();
            foreach (IPlugin plugin in m_plugins)
            {
                if (plugin != null)
                {
                    var methodProvider = plugin.GetPluginMethodProviderByType(PluginMethodType.DeliverFogParameterSets);
                    if (methodProvider != null && methodProvider is IParameterSetsProvider)
                    {
                        var parameterSets = ((IParameterSetsProvider)methodProvider).GetListFogParameterSets(targetParentParametersetList);
                        retVal.AddRange(parameterSets);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// This method has no null check on plugins; that is safe because the list only ever holds
        /// non-null plugins. It returns the providers themselves, not imported data.
        /// </summary>
        public List<IImportProvider> GetListPluginImports()
        {
            List<IImportProvider> imports = new List<IImportProvider>();

            foreach (IPlugin plugin in m_plugins)
            {
                var provider = plugin.GetPluginMethodProviderByType(PluginMethodType.ImportData);

                if (provider != null && provider is IImportProvider)
                {
                    imports.Add(provider as IImportProvider);
                }
            }
            return imports;
        }

        /// <summary>
        /// Providers receive structure.Project, not the whole structure. An empty list means no
        /// plugin delivers object groups.
        /// </summary>
        public List<IFogObjectGroup> GetListObjectGroups(IFogStructure structure, IFogObjectGroupFactory groupFactory)
        {
            List<IFogObjectGroup> retVal = new List<IFogObjectGroup>();
            foreach (IPlugin plugin in m_plugins)
            {
                if (plugin != null)
                {
                    var methodProvider = plugin.GetPluginMethodProviderByType(PluginMethodType.DeliverFogObjectGroups);
                    if (methodProvider != null && methodProvider is IObjectGroupProvider)
                    {
                        var encapsuledGroups = ((IObjectGroupProvider)methodProvider).GetListObjectGroups(structure.Project, groupFactory);
                        retVal.AddRange(encapsuledGroups);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Each pair is kept as delivered; equal keys from different plugins are not combined.
        /// </summary>
        public List<KeyValuePair<string, string[]>> GetIdentifiableLayerCases()
        {
            List<KeyValuePair<string, string[]>> retVal = new List<KeyValuePair<string, string[]>>();
            foreach (IPlugin plugin in m_plugins)
            {
                if (plugin != null)
                {
                    var methodProvider = plugin.GetPluginMethodProviderByType(PluginMethodType.DeliverIdentifiableLayerCases);
                    if (methodProvider != null && methodProvider is IIdentifiableLayerCasesProvider)
                    {
                        var layerCases = ((IIdentifiableLayerCasesProvider)methodProvider).GetIdentifiableLayerCases();
                        retVal.AddRange(layerCases);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Pairs are joined in plugin order. A plugin with no validation provider adds nothing.
        /// </summary>
        public List<KeyValuePair<string, List<IFogValidationDefinition>>> GetValidationInfos(IFogStructure structure)
        {
            List<KeyValuePair<string, List<IFogValidationDefinition>>> retVal = new List<KeyValuePair<string, List<IFogValidationDefinition>>>();
            foreach (IPlugin plugin in m_plugins)
            {
                if (plugin != null)
                {
                    var methodProvider = plugin.GetPluginMethodProviderByType(PluginMethodType.DeliverValidationInfos);
                    if (methodProvider is IValidationInfoProvider)
                    {
                        var validationInfos = ((IValidationInfoProvider)methodProvider).GetValidationInfos(structure);
                        retVal.AddRange(validationInfos);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Asks the plugins in list order and stops at the first control that is not null. If no
        /// plugin knows the group name, the result is null.
        /// </summary>
        public IFogGroupObjectControl GetObjectControl(IFogObjectGroupFactory groupFactory, string groupName)
        {
            foreach (IPlugin plugin in m_plugins)
            {
                if (plugin != null)
                {
                    var methodProvider = plugin.GetPluginMethodProviderByType(PluginMethodType.DeliverObjectControl);
                    if (methodProvider is IGroupObjectControlProvider)
                    {
                        var groupObjectControl = ((IGroupObjectControlProvider)methodProvider).GetObjectControl(groupFactory, groupName);
                        // A provider that returns null for this group does not end the search; the
                        // next plugin is asked.
                        if (groupObjectControl != null)
                        {
                            return groupObjectControl;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Topology: Checks geometrical validity of solution geometry
        /// IPluginMethodProvider
        /// </summary>
        public List<IFogTopologyRule> GetTopologyRules(IFogStructure structure)
        {
            // Rules from all plugins that provide topology are collected into one flat list, in
            // plugin order.
            List<IFogTopologyRule> retVal = new List<IFogTopologyRule>();
            foreach (IPlugin plugin in m_plugins)
            {
                var methodProvider = plugin.GetPluginMethodProviderByType(PluginMethodType.DeliverTopologyInformation);
                if (methodProvider is ITopologyProvider)
                {
                    var rules = ((ITopologyProvider)methodProvider).GetTopologyRules(structure);
                    retVal.AddRange(rules);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Each plugin's pairs of name and area types are appended as they come; equal keys from
        /// different plugins are not combined.
        /// </summary>
        public List<KeyValuePair<string, List<IFogRunoffSourceAreaType>>> GetAreaTypes(IFogStructure structure)
        {
            List<KeyValuePair<string, List<IFogRunoffSourceAreaType>>> retVal = new List<KeyValuePair<string, List<IFogRunoffSourceAreaType>>>();
            foreach (IPlugin plugin in m_plugins)
            {
                var methodProvider = plugin.GetPluginMethodProviderByType(PluginMethodType.DeliverAreaTypes);
                if (methodProvider is IAreaTypeProvider)
                {
                    var rules = ((IAreaTypeProvider)methodProvider).GetAreaTypes(structure);
                    retVal.AddRange(rules);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Only the names reported by each IPluginContentProvider are joined, in plugin order, and
        /// duplicates are kept.
        /// </summary>
        public List<string> GetPluginSubdirectoryNames(DirectoryInfo destinationDirectory)
        {
            List<string> retVal = new List<string>();
            foreach (IPlugin plugin in m_plugins)
            {
                var methodProvider = plugin.GetPluginMethodProviderByType(PluginMethodType.CopyProjectContent);
                if (methodProvider is IPluginContentProvider)
                {
                    var subdirectories = ((IPluginContentProvider)methodProvider).GetPluginSubdirectoryNames();
                    retVal.AddRange(subdirectories);
                }
            }
            return retVal;
        }

        #endregion
    }
}
