/*
 * Holds one user's settings, read from an XML file whose name without extension is the user name.
 * The file is deserialized lazily when Settings or RecentProjects is first read, and SaveSettings
 * writes the in-memory object back over it. Task values are kept as strings in a task's simple
 * properties. SetValue creates a missing task or property, and the typed GetValue overloads parse
 * the stored string, falling back to the default value whenever the task, the property or the
 * parse fails. Changes stay in memory until SaveSettings is called.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project
{
    /// <summary>
    /// Stores individual user data
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("User: {UserName}")]
	internal class FOGUser : IFogUser
	{
		#region Private class members

		private FileInfo m_xmlFile;
		/// <summary>
		/// Created on first load or save and reused by both.
		/// </summary>
		private XmlSerializer m_serializer = null;
        private IFogUserSettings m_userSettings = null;
        private IFOGRecentProjects m_recentProjects = null;
        private Boolean m_initialized = false;

		#endregion

		#region Constructor

		/// <summary>
		/// For example, file settings.xml gives user name "settings". A null xmlFile throws here.
		/// </summary>
		public FOGUser( FileInfo xmlFile)
		{
			this.UserName = Path.GetFileNameWithoutExtension(xmlFile.Name);
            m_xmlFile = xmlFile;
		}
		#endregion

        #region Properties

        public string UserName
        {
            private set;
            get;
        }
        /// <summary>
        /// Loads the file on first access. After a failed load the settings are null, and the next
        /// access tries again.
        /// </summary>
        public IFogUserSettings Settings
        {
            get 
            {
                if (LoadSettings() == false)
                    m_userSettings = null;
                return m_userSettings; 
            }
        }
        /// <summary>
        /// The recent-projects object is created with this user after each successful first load,
        /// so it is null until the settings file has been read.
        /// </summary>
        public IFOGRecentProjects RecentProjects
        {
            get 
            {
                if (LoadSettings() == false)
                    m_recentProjects = null;
                return m_recentProjects; 
            }
        }
        #endregion

        #region IO

        public bool LoadSettings()
        {
            try {
                if (m_initialized == false)
                {
                    // Set only after a successful read, so a failing file is read again on the
                    // next access.
                    if (m_serializer == null)
                    {
                        m_serializer = new XmlSerializer(typeof(FOGUserSettings));
                    }
                    using (TextReader reader = new StreamReader(m_xmlFile.FullName))
                    {
                        m_userSettings = m_serializer.Deserialize(reader) as IFogUserSettings;
                        reader.Close();
                    }
                    m_recentProjects = new FOGRecentProjects(this);
                    m_initialized = true;
                }
                return true;
            }
            catch (Exception err) {
            }
            return false;
        }

        /// <summary>
        /// Overwrites the whole file (append is false) with the current settings object and returns
        /// false on any failure. After Delete, m_xmlFile is null, so this fails.
        /// </summary>
        public bool SaveSettings()
        {
            try
            {
                if (m_serializer == null)
                {
                    m_serializer = new XmlSerializer(typeof(FOGUserSettings));
                }
                using (TextWriter writer = new StreamWriter(m_xmlFile.FullName, false))
                {
                    m_serializer.Serialize(writer, m_userSettings);
                    writer.Close();
                }
                return true;
            }
            catch (Exception err) {
            }
            return false;
        }

        /// <summary>
        /// Clears the task's simple properties, complex properties and sub tasks but keeps the task
        /// itself. Returns false when the task is not found or the settings cannot be loaded.
        /// </summary>
        public Boolean RemoveAllValues(String taskID)
        {
            try {
                IFOGTasks tasks = this.Settings.Tasks;
                IFOGTask task = tasks.GetTaskByID(taskID);
                if (task != null)
                {
                    if (task.SimpleProperties != null)
                        task.SimpleProperties.Clear();
                    if (task.ComplexProperties != null)
                        task.ComplexProperties.Clear();
                    if (task.SubTasks != null)
                        task.SubTasks.Clear();
                    return true;
                }
            }
            catch (Exception err) {
            }
            return false;
        }

        /// <summary>
        /// Removes only the first simple property whose value equals the text of value, and returns
        /// the removal result. When no property matches, it still returns true as long as the task
        /// exists.
        /// </summary>
        public Boolean RemoveValue(String taskID, Object value)
        {
            try
            {
                IFOGTasks tasks = this.Settings.Tasks;
                IFOGTask task = tasks.GetTaskByID(taskID);
                if (task != null)
                {
                    for (var i = 0; i < task.SimpleProperties.Count; i++)
                    {
                        var propValue = task.SimpleProperties.get_PropertyValue(i);
                        if (propValue == value.ToString())
                            return task.SimpleProperties.RemoveProperty(task.SimpleProperties.get_PropertyName(i));
                    }
                    return true;
                }
            }
            catch (Exception err) {
            }
            return false;
        }

        /// <summary>
        /// Values are stored as text through ToString. For example, true becomes "True", which the
        /// bool overload of GetValue parses back. A missing task is created and added first, and
        /// adding a property to an existing name overwrites its value.
        /// </summary>
        public Boolean SetValue(String taskID, String propertyName, Object value)
        {
            try
            {
                IFOGTasks tasks = this.Settings.Tasks;
                IFOGTask task = tasks.GetTaskByID(taskID);
                if (task == null)
                {
                    task = new FOGTask();
                    task.ID = taskID;
                    if (tasks.AddTask(task) == false)
                        return false;
                }
                IFOGSimpleProperty prop = task.SimpleProperties.GetPropertyByName(propertyName);
                if (prop == null)
                {
                    prop = new FOGSimpleProperty();
                    prop.Name = propertyName;
                    prop.Value = value.ToString();
                    task.SimpleProperties.AddProperty(prop);
                }
                else
                {
                    prop.Name = propertyName;
                    prop.Value = value.ToString();
                }
                return true;
            }
            catch (Exception err) {
            }
            return false;
        }

        /// <summary>
        /// Dispatches on the exact runtime type of defaultValue. A short default is widened and
        /// answered by the int overload, so a boxed int comes back. For example, (short)3 gives an
        /// int.
        /// </summary>
        public Object GetValue(String taskID, String propertyName, Object defaultValue)
        {
            if (defaultValue == null)
                throw new ArgumentNullException("defaultValue");
            if (defaultValue.GetType() == typeof(Boolean))
                return GetValue(taskID, propertyName, (bool)defaultValue);
            if (defaultValue.GetType() == typeof(int))
                return GetValue(taskID, propertyName, (int)defaultValue);
            if (defaultValue.GetType() == typeof(short))
                return GetValue(taskID, propertyName, (int)(short)defaultValue);
            if (defaultValue.GetType() == typeof(float))
                return GetValue(taskID, propertyName, (float)defaultValue);
            if (defaultValue.GetType() == typeof(double))
                return GetValue(taskID, propertyName, (double)defaultValue);
            if (defaultValue.GetType() == typeof(String))
                return GetValue(taskID, propertyName, (string)defaultValue);
            throw new ArgumentException("DefaultValue must be bool, int, short, float, double or string");
        }

        /// <summary>
        /// bool.Parse accepts "True" or "false" in any case. Any other text throws, and the
        /// exception is caught and returns the default. Unloadable settings end the same way.
        /// </summary>
        public bool GetValue(String taskID, String propertyName, bool defaultValue)
        {
            try
            {
                IFOGTask task = this.Settings.Tasks.GetTaskByID(taskID);
                if (task != null)
                {
                    Object simpleValue = task.SimpleProperties.GetValueByName(propertyName);
                    return (simpleValue == null) ? defaultValue : bool.Parse(simpleValue.ToString());
                }
            }
            catch (Exception err) {
            }
            return defaultValue;
        }

        /// <summary>
        /// Text such as "3.0" or one outside the int range fails int.Parse and yields the default.
        /// </summary>
        public int GetValue(String taskID, String propertyName, int defaultValue)
        {
            try {
                IFOGTask task = this.Settings.Tasks.GetTaskByID(taskID);
                if (task != null)
                {
                    Object simpleValue = task.SimpleProperties.GetValueByName(propertyName);
                    return (simpleValue == null) ? defaultValue : int.Parse(simpleValue.ToString());
                }
            }
            catch (Exception err) {
            }
            return defaultValue;
        }

        /// <summary>
        /// Parsing uses the current culture, the same culture ToString used in SetValue.
        /// </summary>
        public float GetValue(String taskID, String propertyName, float defaultValue)
        {
            try
            {
                IFOGTask task = this.Settings.Tasks.GetTaskByID(taskID);
                if (task != null)
                {
                    Object simpleValue = task.SimpleProperties.GetValueByName(propertyName);
                    return (simpleValue == null) ? defaultValue : float.Parse(simpleValue.ToString());
                }
            }
            catch (Exception err) {
            }
            return defaultValue;
        }

        /// <summary>
        /// Same parsing and fallback as the float overload, but to double.
        /// </summary>
        public double GetValue(String taskID, String propertyName, double defaultValue)
        {
            try
            {
                IFOGTask task = this.Settings.Tasks.GetTaskByID(taskID);
                if (task != null)
                {
                    Object simpleValue = task.SimpleProperties.GetValueByName(propertyName);
                    return (simpleValue == null) ? defaultValue : double.Parse(simpleValue.ToString());
                }
            }
            catch (Exception err) {
            }
            return defaultValue;
        }

        /// <summary>
        /// Returns the stored text unchanged; only a missing task or property gives the default.
        /// </summary>
        public String GetValue(String taskID, String propertyName, String defaultValue)
        {
            try {
                IFOGTask task = this.Settings.Tasks.GetTaskByID(taskID);
                if (task != null)
                {
                    Object simpleValue = task.SimpleProperties.GetValueByName(propertyName);
                    return (simpleValue == null) ? defaultValue : simpleValue.ToString();
                }
            }
            catch (Exception err) {
            }
            return defaultValue;
        }

        /// <summary>
        /// Returns true when the file is deleted. m_initialized is reset, but with m_xmlFile
        /// null a later load fails.
        /// </summary>
        public Boolean Delete()
        {
            try
            {
                // The loaded state is cleared before the file is deleted. If the delete fails,
                // m_xmlFile is kept, so the next access reloads from the file.
                m_initialized = false;
                m_userSettings = null;
                m_recentProjects = null;
                m_xmlFile.Delete();
                m_xmlFile = null;
                return true;
            }
            catch (Exception err)
            {
                new FOGException(Resources.UNABLE_TO_REMOVE_USER + " '" + this.UserName + "'", err, true);
            }
            return false;
        }
        #endregion
    }
}
