/*
 * Keeps named metadata values in a dictionary and persists them by XML serialization as the simple
 * properties of one task with a fixed ID inside a FOGTasks collection. Before serializing,
 * OnBeforeSerialize copies each dictionary entry into that task, writing null as the empty string;
 * after deserializing, OnAfterDeserialize rebuilds the dictionary from the task, turning empty
 * strings back into null. m_tasks starts null, so InitializeByDefault or deserialization must fill
 * it before any method that reaches the task.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
    [Serializable]
    [ComVisible(false)]
    [XmlRoot("METADATA", IsNullable = false)]
    public sealed class FogMetadataFields : IFogMetadataFields
    {
        /// <summary>
        /// Marks null on disk, so a value set to the empty string comes back as null after a round
        /// trip.
        /// </summary>
        internal static readonly string METADATA_NULL_VALUE = String.Empty;
        internal const string METADATA_TASK_ID = "Metadata fields";

        private FOGTasks m_tasks;

        public void SetValue(string propertyName, object propertyValue)
        {
            string convertedValue = ConvertValueToString(propertyValue);
            // Stores the ToString form and overwrites any earlier value, so GetValue returns
            // strings or null, not the object that was set.
            m_metadataValues[propertyName] = convertedValue;
        }

        public object GetValue(string propertyName)
        {
            object propertyValue = null;
            // A missing name and a stored null both come back as null.
            m_metadataValues.TryGetValue(propertyName, out propertyValue);
            return propertyValue;
        }

        private IFogTask CreateMetadataTask()
        {
            IFogTask task = new FogTask { ID = METADATA_TASK_ID };
            try
            {
                Tasks.AddTask(task);
            }
            catch (Exception e1)
            {
                throw new Exception("Can't add task to metadata", e1);
            }
            return task;
        }

        public bool IsDifferentValue(string propertyName, object propertyValue)
        {
            // Reports a difference until the name has been written into the task by
            // OnBeforeSerialize; after that the string forms decide, so 5 and "5" compare equal.
            if (MetedataTask == null)
                return true;
            if (MetedataTask.SimpleProperties.GetPropertyByName(propertyName) == null)
                return true;

            if (!m_metadataValues.ContainsKey(propertyName))
                return true;
            return ConvertValueToString(propertyValue) != ConvertValueToString(m_metadataValues[propertyName]);
        }

        private String ConvertValueToString(object propertyValue)
        {
            if (propertyValue == null)
                return null;

            return propertyValue.ToString();
        }

        [XmlIgnore]
        private IFOGTasks Tasks
        {
            get { return m_tasks; }
        }

        /// <summary>
        /// The public face through which the serializer writes and reads the TASKS element.
        /// </summary>
        [XmlElement("TASKS", typeof(FOGTasks))]
        public FOGTasks Tasks_2
        {
            get { return m_tasks; } // Serializes
            set { m_tasks = value; } // Deserializes
        }
        
        private IFogTask MetedataTask
        {
            get { return Tasks.GetTaskByID(METADATA_TASK_ID); }
        }

        public void InitializeByDefault()
        {
            // Replaces any existing tasks but leaves the dictionary as it is.
            m_tasks = new FOGTasks();
            CreateMetadataTask();
        }

        public void OnAfterDeserialize()
        {
            // Cleared first so that names absent from the loaded task do not linger. The loaded
            // tasks must contain the metadata task, or the next line throws.
            m_metadataValues.Clear();
            IFOGSimpleProperties simpleProperties = MetedataTask.SimpleProperties;
            for (int ind = 0; ind < simpleProperties.Count; ind++)
            {
                string propertyValue = simpleProperties.get_PropertyValue(ind);
                if (propertyValue == METADATA_NULL_VALUE)
                    propertyValue = null;
                m_metadataValues[simpleProperties.get_PropertyName(ind)] = propertyValue;
            }
        }

        public void OnBeforeSerialize()
        {
            if (MetedataTask == null)
                CreateMetadataTask();

            IFogTask task = MetedataTask;
            // Adds or updates properties only; task properties whose names are not in the
            // dictionary are left in place.
            foreach (var pair in m_metadataValues)
            {
                var propertyName = pair.Key;
                object propertyValue = pair.Value;
                IFogSimpleProperty simpleProp = task.SimpleProperties.GetPropertyByName(propertyName);
                if (simpleProp == null)
                {
                    simpleProp = new FogSimpleProperty {Name = propertyName};
                    task.SimpleProperties.AddProperty(simpleProp);
                }
                simpleProp.Value = propertyValue != null ? propertyValue.ToString() : METADATA_NULL_VALUE;
            }
        }

        /// <summary>
        /// Private, so the serializer skips it; values reach XML only through the task properties.
        /// </summary>
        private IDictionary<string, object> m_metadataValues = new Dictionary<string, object>();
    }
}
