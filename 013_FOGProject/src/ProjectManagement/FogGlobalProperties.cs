/*
 * Keeps an in-memory map of named global settings and fills it lazily from two outside stores. The
 * exact name "Install path" is read from the LocalMachine registry under the repository's registry
 * key path. Every other name is read from global.xml in the application data directory, which
 * holds an XML-serialized FogTask whose ID must be "Settings". Get checks the map first and goes
 * to the outside store only on a miss. Set updates the map and then rewrites the whole file from
 * every cached entry, including any value earlier read from the registry. Read and write failures
 * are traced and not thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using FOG.Common;
using FOG.Interfaces;
using Microsoft.Win32;

namespace FOG.Project.ProjectManagement
{
    public sealed class FogGlobalProperties : IFOGGlobalProperies
    {
        private const string GLOBAL_SETTINGS_FILE_NAME = "global.xml";
        private const string DEFAULT_SETTINGS_TASK_ID = "Settings";

        private readonly string m_registrySubnodePath;
        private readonly string m_globalSettingsDirectoryPath;
        /// <summary>
        /// Cache shared by Get, Set and the loaders, with case-sensitive keys. Values read from the
        /// file are strings, while values from the registry or from Set keep the object they
        /// arrived as.
        /// </summary>
        private readonly Dictionary<string, object> m_globalProperties = new Dictionary<string, object>();

        /// <summary>
        /// A null description throws ArgumentNullException, and an empty registry key path or
        /// application data path throws InvalidOperationException, so every later lookup has both.
        /// Nothing is read here; loading waits for the first Get that misses.
        /// </summary>
        public FogGlobalProperties(FogRepositoryDescription repositoryDescription, string applicationDataPath)
        {
            if (repositoryDescription == null)
            {
                throw new ArgumentNullException("repositoryDescription");
            }

            this.m_registrySubnodePath = repositoryDescription.RegistryKeyPath;
            if (string.IsNullOrEmpty(this.m_registrySubnodePath))
            {
                throw new InvalidOperationException("Registry subnode path is not specified");
            }

            this.m_globalSettingsDirectoryPath = applicationDataPath;
            if (string.IsNullOrEmpty(this.m_globalSettingsDirectoryPath))
            {
                throw new InvalidOperationException("Application data path is not specified");
            }
        }

        /// <summary>
        /// A cached entry is returned even when its value is null, for example after Set(name,
        /// null). A miss that neither store can satisfy returns null and is not cached, so each
        /// later Get for that name goes out to the store again.
        /// </summary>
        public object Get(string propertyName)
        {
            if (!this.m_globalProperties.ContainsKey(propertyName))
            {
                // If the property value is not specified yet (i.e. it, theoretically, is 
                // defined in an external source), we have to check that external source
                return LoadValuesExternally(propertyName);
            }
            return this.m_globalProperties[propertyName];
        }

        /// <summary>
        /// Only the exact, case-sensitive name "Install path" goes to the registry; a name such as
        /// "Last User" is looked up in global.xml.
        /// </summary>
        private object LoadValuesExternally(string propertyName)
        {
            if (propertyName == "Install path")
            {
                return LoadValuesExternallyFromRegister(propertyName);
            }
            return LoadValuesExternallyFromGlobalSettingsFile(propertyName);
        }

        private object LoadValuesExternallyFromRegister(string propertyName)
        {
            object propertyValue = WindowsRegistry.GetValue(RegistryHive.LocalMachine, this.m_registrySubnodePath, propertyName);

            // and save this value to our internal collection of values so further
            // requests will retrieve the property value from there
            if (propertyValue != null)
            {
                // This is reached only after Get found the key missing, so Add cannot meet a
                // duplicate. A null result is left uncached so the next call asks the registry
                // again.
                this.m_globalProperties.Add(propertyName, propertyValue);
            }

            return propertyValue;
        }

        private object LoadValuesExternallyFromGlobalSettingsFile(string propertyName)
        {
            // Reloads the whole file and merges every entry into the cache, so one miss can fill
            // many names and can overwrite cached values that have the same name.
            this.LoadFromGlobalSettingsFile();

            object propertyValue;
            // Leaves null when the file lacks the name or could not be read.
            this.m_globalProperties.TryGetValue(propertyName, out propertyValue);

            return propertyValue;
        }

        private void LoadFromGlobalSettingsFile()
        {
            try
            {
                IFogTask settingsTask = ReadSettingsAsTask(this.GetSettingsFileName());
                // A missing or zero-length file gives null, and a root task with any other ID is
                // ignored; in both cases the cache stays unchanged.
                if (settingsTask == null || settingsTask.ID != DEFAULT_SETTINGS_TASK_ID)
                {
                    return;
                }

                for (int i = 0; i < settingsTask.SimpleProperties.Count; i++)
                {
                    string name = settingsTask.SimpleProperties.get_PropertyName(i);
                    // Unnamed entries are skipped.
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    string value = settingsTask.SimpleProperties.get_PropertyValue(i);
                    // Uses the indexer, so a name repeated in the file or already cached takes the
                    // last value read.
                    this.m_globalProperties[name] = value;
                }
            }
            catch (Exception e)
            {
                // Malformed XML or an IO error is only traced; the requested name then reads as
                // null.
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Replaces any existing value and persists at once. A null value stays null in memory but
        /// is written to the file as an empty string.
        /// </summary>
        public void Set(string propertyName, object value)
        {
            this.m_globalProperties[propertyName] = value;
            this.SaveValues();
        }

        private void SaveValues()
        {
            try
            {
                string settingsFileName = this.GetSettingsFileName();
                // The task is always rebuilt with the "Settings" ID so that
                // LoadFromGlobalSettingsFile accepts it on the next read.
                IFogTask settingsTask = new FogTask { ID = DEFAULT_SETTINGS_TASK_ID };
                foreach (KeyValuePair<string, object> keyValue in this.m_globalProperties)
                {
                    settingsTask.SimpleProperties.AddProperty(new FogSimpleProperty
                    {
                        Name = keyValue.Key,
                        Value = keyValue.Value != null ? Convert.ToString(keyValue.Value, CultureInfo.InvariantCulture) : string.Empty
                    });
                }

                WriteSettingsTask(settingsFileName, settingsTask);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        private static void WriteSettingsTask(string settingsFileName, IFogTask settingsTask)
        {
            // FileMode.Create truncates an existing file, so the file holds exactly the current
            // cache.
            using (FileStream stream = new FileStream(settingsFileName, FileMode.Create, FileAccess.ReadWrite))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(FogTask));
                xmlSerializer.Serialize(stream, settingsTask);
                stream.Close();
            }
        }

        private static IFogTask ReadSettingsAsTask(string settingsFileName)
        {
            if (!FileSystemContext.Default.FileExists(settingsFileName))
            {
                return null;
            }

            IFogTask settings;
            using (FileStream stream = new FileStream(settingsFileName, FileMode.Open, FileAccess.Read))
            {
                if (stream.Length == 0)
                {
                    return null;
                }

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(FogTask));
                // The serializer is built for FogTask, the same type WriteSettingsTask writes.
                settings = (IFogTask)xmlSerializer.Deserialize(stream);
                stream.Close();
            }

            return settings;
        }

        private string GetSettingsFileName()
        {
            return Path.Combine(this.m_globalSettingsDirectoryPath, GLOBAL_SETTINGS_FILE_NAME);
        }
    }
}
