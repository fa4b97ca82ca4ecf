/*
 * Discovers MEF exports of type T from assemblies in a directory. Each Load or LoadByContract call
 * builds a fresh catalog and container from DirectoryPath and AssemblyFileNameFilter, so both must
 * be set first, and changes take effect on the next call.
 */
using System.ComponentModel.Composition.Hosting;
using System.Reflection;
using System.Linq;


namespace FOG.Common.Utilities
{
    public class FogAbstractPluginLoaderFromDirectory<T>
    { 
        public string DirectoryPath { get; set; } 
        public string AssemblyFileNameFilter { get; set; } 
 
        public System.Collections.Generic.IEnumerable<T> Load()
        {
            CompositionContainer container = GetContainer();
            return container.GetExportedValues<T>();
        }

         
        /// <summary>
        /// Returns all exported values that match the specified contract type.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerable<T> LoadByContract(string contractName)
        {
            CompositionContainer container = GetContainer();
            return container.GetExportedValues<T>(contractName);
        }

        private CompositionContainer GetContainer()
        {
            DirectoryCatalog directoryCatalog = new DirectoryCatalog(DirectoryPath, AssemblyFileNameFilter);
            try
            {
                // Enumerating Parts forces the types to be reflected now, so load failures surface
                // here as one wrapped exception instead of later during composition.
                directoryCatalog.Parts.ToArray();
            }
            catch (ReflectionTypeLoadException typeLoadEx)
            {
                // Each loader error message becomes one line.
                string msg = string.Join(System.Environment.NewLine, typeLoadEx.LoaderExceptions.Select(lEx => lEx.Message));
                throw new FogAbstractPluginLoaderException(msg, typeLoadEx);
            }

            return new CompositionContainer(directoryCatalog);
        }
    }
}
