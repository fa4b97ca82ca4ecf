// Stands in for the host's COM registration (regasm and the registry): finds the COM-visible classes of
// the loaded parts, calls their [ComRegisterFunction] methods and keeps the classes by CLSID and ProgID.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ArcMap
{
    /// <summary>A COM-visible class of a part: its CLSID, ProgID and type.</summary>
    public sealed class ComClass
    {
        public ComClass(Type type, Guid clsid, string progId)
        {
            Type = type;
            Clsid = clsid;
            ProgId = progId;
        }

        public Type Type { get; }
        public Guid Clsid { get; }
        public string ProgId { get; }

        /// <summary>The CLSID in braces, as the host writes it.</summary>
        public string ClsidText => Clsid.ToString("B").ToUpperInvariant();

        /// <summary>Whether an identifier (CLSID with or without braces, ProgID or full class name) names this class.</summary>
        public bool Matches(string identifier)
        {
            if (string.IsNullOrEmpty(identifier)) return false;
            Guid guid;
            if (Guid.TryParse(identifier.Trim(), out guid)) return guid == Clsid;
            return string.Equals(identifier, ProgId, StringComparison.OrdinalIgnoreCase)
                || string.Equals(identifier, Type.FullName, StringComparison.Ordinal);
        }

        public override string ToString()
        {
            return ClsidText + " " + (ProgId ?? Type.FullName);
        }
    }

    /// <summary>A registration function that threw.</summary>
    public sealed class RegistrationFailure
    {
        public RegistrationFailure(Type type, Exception error)
        {
            Type = type;
            Error = error;
        }

        public Type Type { get; }
        public Exception Error { get; }
    }

    /// <summary>
    /// Does what registering the parts' assemblies does: every public, creatable, COM-visible class with a
    /// [Guid] is registered, and the first [ComRegisterFunction] method found on the class or its base
    /// classes is called with the class, so the component categories learn what registers.
    /// </summary>
    public sealed class Registrar
    {
        private readonly List<ComClass> m_classes = new List<ComClass>();
        private readonly List<RegistrationFailure> m_failures = new List<RegistrationFailure>();
        private readonly List<string> m_loadErrors = new List<string>();

        public IList<ComClass> Classes => m_classes.AsReadOnly();
        public IList<RegistrationFailure> Failures => m_failures.AsReadOnly();
        public IList<string> LoadErrors => m_loadErrors.AsReadOnly();

        /// <summary>Loads every managed assembly in the folder (the host's own folder, where the built parts lie).</summary>
        public IList<Assembly> LoadAssemblies(string folder)
        {
            var assemblies = new List<Assembly>();
            foreach (string path in Directory.GetFiles(folder, "*.dll").OrderBy(p => p, StringComparer.Ordinal))
            {
                try
                {
                    AssemblyName.GetAssemblyName(path);
                }
                catch (BadImageFormatException)
                {
                    continue; // a native library
                }
                try
                {
                    assemblies.Add(Assembly.LoadFrom(path));
                }
                catch (Exception e)
                {
                    m_loadErrors.Add(Path.GetFileName(path) + ": " + e.Message);
                }
            }
            return assemblies;
        }

        /// <summary>Registers the COM classes of the assemblies; returns the classes registered.</summary>
        public IList<ComClass> Register(IEnumerable<Assembly> assemblies)
        {
            var registered = new List<ComClass>();
            foreach (Assembly assembly in assemblies)
            {
                foreach (Type type in TypesOf(assembly))
                {
                    if (!IsRegistrable(type) || m_classes.Any(c => c.Type == type)) continue;

                    var progId = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute), false);
                    var comClass = new ComClass(type, type.GUID, progId != null ? progId.Value : type.FullName);
                    m_classes.Add(comClass);
                    registered.Add(comClass);
                    CallRegisterFunction(type);
                }
            }
            return registered;
        }

        /// <summary>The class that an identifier names (CLSID, ProgID or full class name), or null.</summary>
        public ComClass Find(string identifier)
        {
            return m_classes.FirstOrDefault(c => c.Matches(identifier));
        }

        public ComClass Find(Guid clsid)
        {
            return m_classes.FirstOrDefault(c => c.Clsid == clsid);
        }

        private void CallRegisterFunction(Type type)
        {
            // As registration does: the class itself first, then its base classes, up to the first
            // class that declares a registration function.
            for (Type current = type; current != null; current = current.BaseType)
            {
                MethodInfo[] functions = current
                    .GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Where(m => m.IsDefined(typeof(ComRegisterFunctionAttribute), false))
                    .ToArray();
                if (functions.Length == 0) continue;

                foreach (MethodInfo function in functions)
                {
                    ParameterInfo[] parameters = function.GetParameters();
                    if (parameters.Length != 1 || parameters[0].ParameterType != typeof(Type))
                    {
                        m_failures.Add(new RegistrationFailure(type, new InvalidOperationException(
                            current.FullName + "." + function.Name + " is no registration function (it must take one Type).")));
                        continue;
                    }
                    try
                    {
                        function.Invoke(null, new object[] { type });
                    }
                    catch (TargetInvocationException e)
                    {
                        m_failures.Add(new RegistrationFailure(type, e.InnerException ?? e));
                    }
                }
                return;
            }
        }

        private static IEnumerable<Type> TypesOf(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        /// <summary>Public, creatable (not abstract, not generic, with a public default constructor), COM-visible, with a [Guid].</summary>
        private static bool IsRegistrable(Type type)
        {
            try
            {
                if (!type.IsClass || type.IsAbstract || type.IsGenericTypeDefinition || type.ContainsGenericParameters) return false;
                if (!type.IsVisible) return false;
                if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null) == null) return false;
                if (!Attribute.IsDefined(type, typeof(GuidAttribute), false)) return false;
                return IsComVisible(type);
            }
            catch (Exception)
            {
                return false; // a type whose base or attributes can't be loaded
            }
        }

        private static bool IsComVisible(Type type)
        {
            for (Type current = type; current != null; current = current.DeclaringType)
            {
                var own = (ComVisibleAttribute)Attribute.GetCustomAttribute(current, typeof(ComVisibleAttribute), false);
                if (own != null && !own.Value) return false;
                if (own != null && current == type) return true;
            }
            var ofAssembly = (ComVisibleAttribute)Attribute.GetCustomAttribute(type.Assembly, typeof(ComVisibleAttribute));
            return ofAssembly == null || ofAssembly.Value;
        }
    }
}
