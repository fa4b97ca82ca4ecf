using Microsoft.Win32;

namespace FOG.Common
{
    /// <summary>
    /// Reads values of the Windows registry.
    /// </summary>
    public static class WindowsRegistry
    {
        /// <summary>
        /// The value under the key path of the hive; null when the key or value is missing or
        /// can't be read.
        /// </summary>
        public static object GetValue(RegistryHive hive, string path, string valueName)
        {
            try
            {
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
                using (RegistryKey key = baseKey.OpenSubKey(path))
                {
                    return key == null ? null : key.GetValue(valueName);
                }
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
            catch (System.IO.IOException)
            {
                return null;
            }
        }
    }
}
