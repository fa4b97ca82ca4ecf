/*
 * Finds an installation directory in the local machine registry, under a key whose last part is
 * this assembly's major.minor version. The 64-bit registry view is read first. The 32-bit view is
 * read only if that lookup threw, and a failure there reaches the caller as
 * FogValidationException.
 */
using FOG.Common.Controls;
using Microsoft.Win32;
using System;
using System.Reflection;

namespace FOG.Project.HystemExtran7.FOG2DTools.Utilities
{
    public class RegistryTools
    {
        public static string GetModelGeneratorInstallationPath()
        {
            var major = Assembly.GetExecutingAssembly().GetName().Version.Major;
            var minor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
            // For an assembly version of 7.3.x.y the key ends in "7.3"; build and revision numbers
            // are ignored.
            string version = major.ToString() + "." + minor.ToString();
            var subKeyName = "Software\\Evdania Gmbh\\ModellGenerator\\" + version;
            string p = null;
            try
            {
                p = GetValueFromRegistry(RegistryHive.LocalMachine, RegistryView.Registry64, subKeyName, "Directory");
            }
            catch (FogValidationException)
            {
                // fall back to the 32-bit registry view
            }
            if (!string.IsNullOrEmpty(p))
            {
                return p;
            }
            else
            {
                return GetValueFromRegistry(RegistryHive.LocalMachine, RegistryView.Registry32, subKeyName, "Directory");
            }
        }

        /// <summary>
        /// A missing key, and a value that is missing or empty, both throw, so a successful call
        /// always returns a non-empty string.
        /// </summary>
        private static string GetValueFromRegistry(RegistryHive hive, RegistryView view, string keyName, string propertyName)
        {
            RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view);
            var baseKeyName = baseKey.Name;
            RegistryKey subKey = baseKey.OpenSubKey(keyName);
            string property = null;
            if (subKey == null) throw new FogValidationException("Cannot open subkey " + keyName + " in base key " + baseKeyName);
            else
            {
                property = subKey.GetValue(propertyName)?.ToString();
                if (string.IsNullOrEmpty(property)) throw new FogValidationException("Cannot read property " + propertyName);
                else return property;
            }
        }
    }
}
