using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// Class abstracting the simple composition container for loading plugins from the assembly
    /// that defines the plugin type
    /// </summary>
    /// <typeparam name="T">Type of plugin to be loaded</typeparam>
    public class FogAbstractPluginLoaderFromCurrentLocation<T>
    {
        /// <summary>
        /// Loads the plugins using MEF from the assembly that defines the plugin type
        /// </summary>
        public IEnumerable<T> Load()
        {
            // A new container is built on every call, so each call creates new export instances
            // and nothing is cached between calls.
            var compositionContainer = new CompositionContainer(new System.ComponentModel.Composition.Hosting.AssemblyCatalog(typeof(T).Assembly));
            // Only the assembly that defines T is scanned; plugins exported from other assemblies
            // are never found.
            return compositionContainer.GetExportedValues<T>();
        }

        /// <summary>
        /// Loads the plugins using MEF according to their contract name
        /// </summary>
        /// <param name="contractName">Name of MEF contract</param>
        public IEnumerable<T> LoadByContract(string contractName)
        {
            var compositionContainer = new CompositionContainer(new System.ComponentModel.Composition.Hosting.AssemblyCatalog(typeof(T).Assembly));
            return compositionContainer.GetExportedValues<T>(contractName);
        }
    }
}
