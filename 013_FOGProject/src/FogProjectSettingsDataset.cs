using FOG.Common;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Project
{
    /// <summary>
    /// class that persists project settings to user's location on server or local machine
    /// </summary>
    [System.Serializable()]
    [XmlRootAttribute("PROJECT_SETTINGS", IsNullable = false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class FogProjectSettingsDataset : IFogProjectSettingsDataset
    {
        // Project settings dataset file
        public const string PROJECT_SETTINGS_DATASET_FILE = "project_settings.xml";

        // XmlSerialization objects
        private static System.Xml.Serialization.XmlSerializer m_serializer = null;

        // Settings to persist in dataset
        private FOGTasks m_tasks = null;

        /// <summary>
        /// default constructor
        /// </summary>
        public FogProjectSettingsDataset()
        {
            // The list is never null after construction, so Tasks and Tasks_2 can be read before
            // any deserialization.
            m_tasks = new FOGTasks();
        }

        /// <summary>
        /// list of notable tasks for FOG
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public IFOGTasks Tasks
        {
            // Hidden from XML because an interface type cannot be serialized; Tasks_2 carries the
            // same list to and from the file.
            get { return this.m_tasks; }
        }

        /// <summary>
        /// list of notable tasks for FOG
        /// </summary>
        [XmlElement("TASKS", typeof(FOGTasks))]
        public FOGTasks Tasks_2
        {
            // Same object as Tasks; the setter lets XmlSerializer replace the list when reading a
            // file.
            get { return this.m_tasks; }
            set { this.m_tasks = value; }
        }

        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                // Building an XmlSerializer is costly, so one instance is created lazily and
                // reused for every call.
                if (m_serializer == null)
                    m_serializer = new System.Xml.Serialization.XmlSerializer(typeof(FogProjectSettingsDataset));
                return m_serializer;
            }
        }

        /// <summary>
        /// serializes current FOG user settings to xml file
        /// </summary>
        /// <param name="fileName">file to serialize into</param>
        /// <returns></returns>
        public bool Serialize(string fileName)
        {
            // Any failure, including a bad path or a locked file, is swallowed and reported only
            // as false.
            try
            {
                // The false argument truncates an existing file instead of appending to it.
                using (System.IO.TextWriter writer = new System.IO.StreamWriter(fileName, false))
                {
                    Serializer.Serialize(writer, this);
                    writer.Close();
                }
                return true;
            }
            catch (System.Exception) { }
            return false;
        }

        /// <summary>
        /// deserializes settings from xml file to FOG user settings
        /// </summary>
        /// <param name="fileName">xml file to deserialize from</param>
        /// <returns></returns>
        public static FogProjectSettingsDataset Deserialize(string fileName)
        {
            FogProjectSettingsDataset returnValue = null;
            // Unlike Serialize, exceptions from a missing or malformed file reach the caller here.
            using (System.IO.TextReader reader = new System.IO.StreamReader(fileName))
            {
                // Returns null if the root element deserializes to some other type.
                returnValue = Serializer.Deserialize(reader) as FogProjectSettingsDataset;
                reader.Close();
            }
            return returnValue;
        }
    }
}
