using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Resolves assemblies the runtime fails to find: a defined assembly is taken from those already
    /// loaded or loaded from the folder of the requesting type's assembly.
    /// </summary>
    internal abstract class AssemblyResolutionHelper
    {
        private readonly List<AssemblyResolutionDefinition> m_definitions = new List<AssemblyResolutionDefinition>();

        public void AddDefinition(AssemblyResolutionDefinition definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }
            m_definitions.Add(definition);
        }

        /// <summary>
        /// Null when the requested assembly is not defined here or no file of it lies beside the
        /// requesting assembly, so the runtime goes on with its own failure.
        /// </summary>
        public Assembly TryResolveAssembly(Type requestingType, ResolveEventArgs args)
        {
            AssemblyName requestedName = new AssemblyName(args.Name);
            AssemblyResolutionDefinition definition = m_definitions.FirstOrDefault(d => d.Matches(requestedName));
            if (definition == null)
            {
                return null;
            }

            Assembly loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => definition.Matches(a.GetName()));
            if (loaded != null)
            {
                return loaded;
            }

            string directory = Path.GetDirectoryName(requestingType.Assembly.Location);
            if (string.IsNullOrEmpty(directory))
            {
                return null;
            }
            string path = Path.Combine(directory, requestedName.Name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }
    }

    /// <summary>
    /// Resolves the assemblies given to it one by one through AddDefinition.
    /// </summary>
    internal sealed class PredefinedAssemblyResolutionHelper : AssemblyResolutionHelper
    {
    }

    /// <summary>
    /// An assembly by simple name; with a public key token set, only an assembly signed with that
    /// token matches.
    /// </summary>
    internal sealed class AssemblyResolutionDefinition
    {
        public AssemblyResolutionDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public string PublicKeyToken { get; set; }

        public bool Matches(AssemblyName assemblyName)
        {
            if (!string.Equals(assemblyName.Name, Name, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            if (string.IsNullOrEmpty(PublicKeyToken))
            {
                return true;
            }
            byte[] token = assemblyName.GetPublicKeyToken();
            string tokenText = token == null ? string.Empty : string.Concat(token.Select(b => b.ToString("x2")));
            return string.Equals(tokenText, PublicKeyToken, StringComparison.OrdinalIgnoreCase);
        }
    }
}
