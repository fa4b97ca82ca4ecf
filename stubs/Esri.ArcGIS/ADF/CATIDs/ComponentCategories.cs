// Stands in for the ArcObjects library ESRI.ArcGIS.ADF (the component category registrar behind the CATIDs classes).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.ADF.CATIDs
{
    /// <summary>
    /// One class registered in one component category: what a host reads to find its commands,
    /// extensions and windows.
    /// </summary>
    public sealed class ComponentCategoryEntry
    {
        public ComponentCategoryEntry(string category, Guid clsid)
        {
            Category = category;
            Clsid = clsid;
        }

        public string Category { get; }
        public Guid Clsid { get; }

        public override string ToString()
        {
            return Category + " {" + Clsid.ToString().ToUpperInvariant() + "}";
        }
    }

    /// <summary>
    /// The registry of component categories: Register/Unregister of every category class land here.
    /// </summary>
    public static class ComponentCategories
    {
        private static readonly List<ComponentCategoryEntry> s_entries = new List<ComponentCategoryEntry>();

        public static IList<ComponentCategoryEntry> Entries
        {
            get { lock (s_entries) return s_entries.ToList(); }
        }

        public static void Register(string category, string regKey)
        {
            Guid clsid = ParseClsid(regKey);
            lock (s_entries)
            {
                if (!s_entries.Any(e => e.Category == category && e.Clsid == clsid))
                    s_entries.Add(new ComponentCategoryEntry(category, clsid));
            }
        }

        public static void Unregister(string category, string regKey)
        {
            Guid clsid = ParseClsid(regKey);
            lock (s_entries) s_entries.RemoveAll(e => e.Category == category && e.Clsid == clsid);
        }

        public static IList<Guid> ClassesOf(string category)
        {
            lock (s_entries) return s_entries.Where(e => e.Category == category).Select(e => e.Clsid).ToList();
        }

        public static void Clear()
        {
            lock (s_entries) s_entries.Clear();
        }

        /// <summary>Finds the loaded class that carries the CLSID.</summary>
        public static Type FindType(Guid clsid)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (System.Reflection.ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
                foreach (var type in types)
                {
                    if (type.IsClass && !type.IsAbstract && HasGuid(type, clsid))
                        return type;
                }
            }
            return null;
        }

        private static bool HasGuid(Type type, Guid clsid)
        {
            var attribute = (System.Runtime.InteropServices.GuidAttribute)Attribute.GetCustomAttribute(
                type, typeof(System.Runtime.InteropServices.GuidAttribute), false);
            return attribute != null && new Guid(attribute.Value) == clsid;
        }

        /// <summary>Reads the CLSID from a key like HKEY_CLASSES_ROOT\CLSID\{guid}.</summary>
        public static Guid ParseClsid(string regKey)
        {
            if (regKey == null) throw new ArgumentNullException(nameof(regKey));
            int open = regKey.LastIndexOf('{');
            int close = regKey.LastIndexOf('}');
            string text = open >= 0 && close > open ? regKey.Substring(open + 1, close - open - 1) : regKey.Substring(regKey.LastIndexOf('\\') + 1);
            return new Guid(text);
        }
    }
}
