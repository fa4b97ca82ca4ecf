/*
 * Loads, queries and saves one user's settings, which live in an XML file named after the user.
 * Settings load lazily: each settings-related getter calls LoadSettings while nothing is loaded,
 * which deserializes FOGUserSettings and builds the recent-projects, recent-paths,
 * dialog-dimension and minimized-state helpers around this user. Values are kept per task as named
 * string properties: setters create any missing task or property, and getters parse the string
 * back or fall back to a default. Changes stay in memory until SaveSettings overwrites the file,
 * and Delete drops the loaded settings and removes the file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;

using Evdania.Logger;

namespace FOG.Project
{
	[System.Diagnostics.DebuggerDisplay("User: {UserName}")]
	class FogUser : IFogUser
	{
		public FogUser(FileInfo xmlFile)
			: this(xmlFile.FullName)
		{
		}

		public FogUser(string xmlFilePath)
		{
			// The user name is the file name without folder or extension, so "users\planner.xml"
			// gives "planner".
			UserName = Path.GetFileNameWithoutExtension(xmlFilePath);
			m_xmlFilePath = xmlFilePath;
		}

		public string UserName { get; private set; }
		public IFogUserSettings Settings
		{
			get
			{
				if(m_userSettings == null)
				{
					LoadSettings();
				}

				return m_userSettings;
			}
		}
		public IFOGRecentProjects RecentProjects
		{
			get
			{
				// The check is on m_userSettings, not on the returned field, so the helper fields
				// are only ever filled as a side effect of LoadSettings.
				if(m_userSettings == null)
				{
					LoadSettings();
				}

				return m_recentProjects;
			}
		}
		public IFOGRecentPaths RecentPaths
		{
			get
			{
				if(m_userSettings == null)
				{
					LoadSettings();
				}

				return m_recentPaths;
			}
		}
		public IFogRecentDialogDimensions DialogDimensions
		{
			get
			{
				if(m_userSettings == null)
				{
					LoadSettings();
				}

				return m_recentDialogDimensions;
			}
		}
		public IFogRecentMinimizedControlStates MinimizedControlStates
		{
			get
			{
				if(m_userSettings == null)
				{
					LoadSettings();
				}

				return m_minimizedControlStates;
			}
		}

		public void LoadSettings()
		{
			// It returns early only when both the flag and the settings are set; Delete clears
			// both, so a later call reads the file again.
			if(m_initialized && m_userSettings != null)
			{
				return;
			}

			var xs = new XmlSerializer(typeof(FOGUserSettings));
			// A missing file is reported before the serializer touches any stream.
			if(!File.Exists(m_xmlFilePath))
			{
				throw new FileNotFoundException("Could not find file " + m_xmlFilePath);
			}

			using(TextReader tr = new StreamReader(m_xmlFilePath))
			{
				// The `as` cast yields null when the deserialized object is not an
				// IFogUserSettings, which the check below turns into an exception.
				m_userSettings = xs.Deserialize(tr) as IFogUserSettings;
				tr.Close();
			}

			if(m_userSettings == null)
			{
				throw new Exception("Failed to load user settings from file " + m_xmlFilePath + ". Object could not be created");
			}

			// The helpers are built only after the settings exist and each receives this user, so
			// they can reach the loaded settings through it.
			m_recentProjects = new FOGRecentProjects(this);
			m_recentPaths = new FogRecentPaths(this);
			m_recentDialogDimensions = new FOG.Project.ProjectManagement.FogRecentDialogDimensions(this);
			m_minimizedControlStates = new FOG.Project.ProjectManagement.FogMinimizedControlStates(this);
			m_initialized = true;
		}
		public void SaveSettings()
		{
			var xs = new XmlSerializer(typeof(FOGUserSettings));
			// Passing false overwrites the file instead of appending to it.
			using(TextWriter tw = new StreamWriter(m_xmlFilePath, false))
			{
				xs.Serialize(tw, m_userSettings);
				tw.Close();
			}
		}
		public bool RemoveAllValues(string taskID)
		{
			try
			{
				// Reading Settings may load the file, and Tasks throws when the TASKS element is
				// missing; such errors are logged and the method returns false. It returns true
				// only when the task exists.
				var task = Settings.Tasks.GetTaskByID(taskID);
				if(task != null)
				{
					if(task.SimpleProperties != null)
						task.SimpleProperties.Clear();

					if(task.ComplexProperties != null)
						task.ComplexProperties.Clear();

					if(task.SubTasks != null)
						task.SubTasks.Clear();

					return true;
				}
			}
			catch(Exception e)
			{
				Logger.Log.Error(e.ToString());
			}

			return false;
		}
		public bool RemoveValue(string taskID, object value)
		{
			var task = Settings.Tasks.GetTaskByID(taskID);
			if(task != null)
			{
				// Values are compared as strings, so 5 matches a stored "5". The first match is
				// removed by name and the result of RemoveProperty is returned; when nothing
				// matches it still returns true, and it returns false only when the task is
				// absent.
				for(int i = 0; i < task.SimpleProperties.Count; i++)
				{
					if(task.SimpleProperties.get_PropertyValue(i) == value.ToString())
					{
						return task.SimpleProperties.RemoveProperty(task.SimpleProperties.get_PropertyName(i));
					}
				}
				return true;
			}
			return false;
		}
		public void SetValue(string taskId, string propertyName, object value)
		{
			var tasks = Settings.Tasks;

			var task = tasks.GetTaskByID(taskId);
			if(task == null)
			{
				// A missing task is created and registered so the property can be stored under it
				// and found by later lookups.
				task = new FogTask { ID = taskId };
				tasks.AddTask(task);
			}

			var tProperty = task.SimpleProperties.GetPropertyByName(propertyName);
			if(tProperty == null)
			{
				// ToString uses the current culture, so on a culture with a decimal comma 2.5 is
				// stored as "2,5", unlike SetTypedValue, which always writes invariant text.
				tProperty = new FogSimpleProperty { Name = propertyName, Value = value.ToString() };
				task.SimpleProperties.AddProperty(tProperty);
			}
			else
			{
				tProperty.Value = value.ToString();
			}
		}
		public void SetTypedValue<T>(string taskId, string propertyName, T value)
		{
			var tasks = Settings.Tasks;
			var task = tasks.GetTaskByID(taskId);
			if(task == null)
			{
				task = new FogTask { ID = taskId };
				tasks.AddTask(task);
			}
			var tProperty = task.SimpleProperties.GetPropertyByName(propertyName);
			if(tProperty == null)
			{
				// ConvertValueToString writes invariant text that ParseStringSetting can read back
				// on any culture.
				tProperty = new FogSimpleProperty { Name = propertyName, Value = ConvertValueToString(value) };
				task.SimpleProperties.AddProperty(tProperty);
			}
			else
			{
				tProperty.Value = ConvertValueToString(value);
			}
		}
		/// <summary>
		/// It returns null when either the task or the property is absent, and otherwise parses the
		/// text, so a stored "3.5" read as double gives 3.5.
		/// </summary>
		public T? GetNullableTypedValue<T>(string taskId, string propertyName) where T : struct
		{
			var task = Settings.Tasks.GetTaskByID(taskId);
			if(task != null)
			{
				string valueAsString = task.SimpleProperties.GetValueByName(propertyName);
				if(valueAsString == null)
					return null;

				return (T)ParseStringSetting<T>(valueAsString);
			}
			return null;
		}
		/// <summary>
		/// With the class constraint, string is the only supported type that can reach here; any
		/// other class makes ParseStringSetting throw.
		/// </summary>
		public T GetTypedValue<T>(string taskId, string propertyName) where T : class
		{
			var task = Settings.Tasks.GetTaskByID(taskId);
			if(task != null)
			{
				string valueAsString = task.SimpleProperties.GetValueByName(propertyName);
				if(valueAsString == null)
					return null;

				return (T)ParseStringSetting<T>(valueAsString);
			}
			return null;
		}
		/// <summary>
		/// Each supported type is matched by exact typeof comparison, and numbers and dates are
		/// parsed with the invariant culture. A malformed string throws from the Parse call instead
		/// of yielding a default.
		/// </summary>
		private object ParseStringSetting<T>(string valueAsString)
		{
			if(typeof(T) == typeof(bool))
			{
				return bool.Parse(valueAsString);
			}

			if(typeof(T) == typeof(int))
			{
				return int.Parse(valueAsString, CultureInfo.InvariantCulture);
			}

			if(typeof(T) == typeof(short))
			{
				return short.Parse(valueAsString, CultureInfo.InvariantCulture);
			}

			if(typeof(T) == typeof(float))
			{
				return float.Parse(valueAsString, CultureInfo.InvariantCulture);
			}

			if(typeof(T) == typeof(double))
			{
				return double.Parse(valueAsString, CultureInfo.InvariantCulture);
			}

			if(typeof(T) == typeof(DateTime))
			{
				return DateTime.Parse(valueAsString, CultureInfo.InvariantCulture);
			}

			if(typeof(T) == typeof(string))
			{
				return valueAsString;
			}

			throw new ArgumentException("Type must be string, DateTime, bool, int, short, float or double", "valueAsString");
		}
		/// <summary>
		/// This mirrors ParseStringSetting type for type, so a value written through SetTypedValue
		/// reads back unchanged. For example, 2.5f always becomes "2.5".
		/// </summary>
		private string ConvertValueToString<T>(T value)
		{
			if(typeof(T) == typeof(bool))
			{
				return ((bool)(object)value).ToString(CultureInfo.InvariantCulture);
			}

			if(typeof(T) == typeof(int))
			{
				return ((int)(object)value).ToString(CultureInfo.InvariantCulture);
			}

			if(typeof(T) == typeof(short))
			{
				return ((short)(object)value).ToString(CultureInfo.InvariantCulture);
			}

			if(typeof(T) == typeof(float))
			{
				return ((float)(object)value).ToString(CultureInfo.InvariantCulture);
			}

			if(typeof(T) == typeof(double))
			{
				return ((double)(object)value).ToString(CultureInfo.InvariantCulture);
			}

			if(typeof(T) == typeof(DateTime))
			{
				return ((DateTime)(object)value).ToString(CultureInfo.InvariantCulture);
			}

			if(typeof(T) == typeof(string))
			{
				// A null string is stored as an empty string, so it reads back as "" and not as
				// null.
				if(value == null)
					return string.Empty;

				return value.ToString();
			}

			throw new ArgumentException("Type must be string, DateTime, bool, int, short, float or double ", "value");
		}
		/// <summary>
		/// The boxed default's runtime type selects the typed overload, and a null default is
		/// rejected because it carries no type.
		/// </summary>
		public object GetValue(string taskID, string propertyName, object defaultValue)
		{
			if(defaultValue == null)
			{
				throw new ArgumentNullException("defaultValue");
			}

			if(defaultValue is bool)
			{
				return GetValue(taskID, propertyName, ((bool)defaultValue));
			}

			if(defaultValue is int)
			{
				return GetValue(taskID, propertyName, ((int)defaultValue));
			}

			if(defaultValue is Int16)
			{
				// A short default is widened to int and the int overload is used, so (short)5
				// comes back as a boxed int, not a short.
				return GetValue(taskID, propertyName, ((int)(Int16)defaultValue));
			}

			if(defaultValue is float)
			{
				return GetValue(taskID, propertyName, ((float)defaultValue));
			}

			if(defaultValue is double)
			{
				return GetValue(taskID, propertyName, ((double)defaultValue));
			}

			if(defaultValue is string)
			{
				return GetValue(taskID, propertyName, ((string)defaultValue));
			}

			throw new ArgumentException("DefaultValue must be bool, int, short, float, double or string");
		}
		public bool GetValue(string taskID, string propertyName, bool defaultValue)
		{
			var task = Settings.Tasks.GetTaskByID(taskID);
			if(task != null)
			{
				string value = task.SimpleProperties.GetValueByName(propertyName);
				return value != null ? bool.Parse(value) : defaultValue;
			}
			return defaultValue;
		}
		public int GetValue(string taskID, string propertyName, int defaultValue)
		{
			var task = Settings.Tasks.GetTaskByID(taskID);
			if(task != null)
			{
				string value = task.SimpleProperties.GetValueByName(propertyName);
				// Unlike ParseStringSetting, these overloads parse with the current culture, and a
				// stored value that does not parse throws instead of returning the default.
				return value != null ? int.Parse(value) : defaultValue;
			}
			return defaultValue;
		}
		public float GetValue(string taskID, string propertyName, float defaultValue)
		{
			var task = Settings.Tasks.GetTaskByID(taskID);
			if(task != null)
			{
				string value = task.SimpleProperties.GetValueByName(propertyName);
				return value != null ? float.Parse(value) : defaultValue;
			}
			return defaultValue;
		}
		public double GetValue(string taskID, string propertyName, double defaultValue)
		{
			var task = Settings.Tasks.GetTaskByID(taskID);
			if(task != null)
			{
				string value = task.SimpleProperties.GetValueByName(propertyName);
				return value != null ? double.Parse(value) : defaultValue;
			}
			return defaultValue;
		}
		public string GetValue(string taskID, string propertyName, string defaultValue)
		{
			var task = Settings.Tasks.GetTaskByID(taskID);
			if(task != null)
			{
				string value = task.SimpleProperties.GetValueByName(propertyName);
				return value != null ? value : defaultValue;
			}
			return defaultValue;
		}

		public void Delete()
		{
			try
			{
				// The in-memory state is cleared before the file is deleted, and any failure is
				// rethrown wrapped with the user name.
				m_initialized = false;
				m_userSettings = null;
				m_recentProjects = null;

				FileSystemContext.Default.DeleteFile(m_xmlFilePath);
				m_xmlFilePath = null;
			}
			catch(Exception e)
			{
				throw new Exception(Resources.UNABLE_TO_REMOVE_USER + " '" + UserName + "'", e);
			}
		}

		/// <summary>
		/// Path of the xml file that contains the user settings
		/// </summary>
		private string m_xmlFilePath;
		/// <summary>
		/// User settings
		/// </summary>
		private IFogUserSettings m_userSettings;
		/// <summary>
		/// List of recently opened projects
		/// </summary>
		private IFOGRecentProjects m_recentProjects;
		/// <summary>
		/// List of recently accessed paths
		/// </summary>
		private IFOGRecentPaths m_recentPaths;
		/// <summary>
		///  Dimensions of the dialog boxes when they last opened
		/// </summary>
		private IFogRecentDialogDimensions m_recentDialogDimensions;
		/// <summary>
		/// Settings concerning whether or not the controls in the control boxes are open or closed
		/// </summary>
		private IFogRecentMinimizedControlStates m_minimizedControlStates;
		/// <summary>
		/// This flag is set only at the end of a successful LoadSettings and cleared by Delete.
		/// </summary>
		private bool m_initialized;
	}
}
