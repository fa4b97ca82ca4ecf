using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogPluginFactories
    {
        /// <summary>
        /// Factories gathered so far.
        /// </summary>
        List<IPluginFactory> ListFactories { get; }

        /// <summary>
        /// Checks every file in application running directory and it's Personal Gdb directory subdirectories, matching *.plugin
        /// </summary>
        void CollectAvailablePluginFactories();

        /// <summary>
        /// This method is dedicated for manual initialization purposes, for example, for plugins included into unit-tests.
        /// The factories registered in this way has the higher priority in Plugins operation. So if manually added factory has
        /// the same name as automatically collected, the manual factory will be used.
        /// </summary>
        /// <param name="factories"></param>
        void AddPluginFactories(IEnumerable<IPluginFactory> factories);

        /// <summary>
        /// Creates plugin instances for the structure; do this before querying the plugins.
        /// </summary>
        void InstantiatePlugins(IFogStructure structure);

        /// <summary>
        /// Makes the plugins insert their default data into the structure.
        /// </summary>
        void ExecuteInsertDefaultData(IFogStructure structure);

        /// <summary>
        /// Collects the parameter sets from the plugins.
        /// </summary>
        List<IFogParameterSet> GetListPluginParameterSets(IFogParameterSets targetParentParametersetList);

        /// <summary>
        /// Collects the import providers from the plugins.
        /// </summary>
        List<IImportProvider> GetListPluginImports();

        /// <summary>
        /// Collects the object groups from the plugins.
        /// </summary>
        List<IFogObjectGroup> GetListObjectGroups(IFogStructure structure,IFogObjectGroupFactory groupFactory);

        /// <summary>
        /// Pairs of a key with a set of strings for layers that can be identified.
        /// </summary>
        List<KeyValuePair<string, string[]>> GetIdentifiableLayerCases();

        /// <summary>
        /// Collects validation definitions from the plugins.
        /// </summary>
        List<KeyValuePair<string, List<IFogValidationDefinition>>> GetValidationInfos(IFogStructure structure);

        /// <summary>
        /// Control for the group from the plugins.
        /// </summary>
        IFogGroupObjectControl GetObjectControl(IFogObjectGroupFactory groupFactory, string groupName);

        /// <summary>
        /// Topology rules from the plugins.
        /// </summary>
        List<IFogTopologyRule> GetTopologyRules(IFogStructure structure);

        /// <summary>
        /// This method provides right Runoff Area Types
        /// </summary>
        /// <returns></returns>
        List<KeyValuePair<string, List<IFogRunoffSourceAreaType>>> GetAreaTypes(IFogStructure structure);

        /// <summary>
        /// puts subdirectory names of all configurations (both internal - placed under Configurations dir, and personal - under Configurations subdirectory of the Personal Gdb subdirectory)
        /// </summary>
        /// <param name="destinationDirectory"></param>
        /// <returns></returns>
        List<string> GetPluginSubdirectoryNames(System.IO.DirectoryInfo destinationDirectory);
    }
}
