using System;
using System.Globalization;
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.Project
{
    /// <summary>
    /// Class for longitudinal profile extension settings.
    /// </summary>
    public class LongitudinalProfileSettingProvider : ILongitudinalProfileSettingProvider
    {
        #region Variables

        /// <summary>
        /// ID of the task inside the user settings that holds all longitudinal profile values.
        /// </summary>
        private const string LP_SETTINGS_NAME = "LongitudinalProfileSettings";

        /// <summary>
        /// Reference to the user instance that is running the application.
        /// </summary>
        protected IFogUser m_user;

        /// <summary>
        /// Root of the settings tree; it stays null until a user is given, and the value methods
        /// below assume it is set.
        /// </summary>
        private IFogTask m_lpSettingsTask;

        #endregion

        #region Constructor / disposer

        /// <summary>
        /// Initializes a new instance of the <see cref="LongitudinalProfileSettingProvider"/> class.
        /// </summary>
        public LongitudinalProfileSettingProvider()
        {
            SetProvider();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LongitudinalProfileSettingProvider"/> class.
        /// </summary>
        /// <param name="user">Reference to the user instance running the application.</param>
        public LongitudinalProfileSettingProvider(IFogUser user)
        {
            SetProvider(user);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set this instance for using the Longitudinal Profile settings.
        /// </summary>
        public void SetProvider()
        {
            m_lpSettingsTask = null;
            m_user = null;
        }

        /// <summary>
        /// Set this instance for using the Longitudinal Profile settings in a specific user.
        /// </summary>
        /// <param name="user"></param>
        public void SetProvider(IFogUser user)
        {
            if (user != null)
            {
                m_user = user;
                // Reuses an existing settings task, or creates and registers one, so later reads
                // and writes always have a root.
                m_lpSettingsTask = m_user.Settings.Tasks.GetTaskByID(LP_SETTINGS_NAME);

                if (m_lpSettingsTask == null)
                {
                    m_lpSettingsTask = new FogTask()
                    {
                        ID = LP_SETTINGS_NAME
                    };

                    m_user.Settings.Tasks.AddTask(m_lpSettingsTask);
                }
            }
            else
            {
                // A null user resets the provider to its empty state.
                SetProvider();
            }
        }

        #endregion

        #region ILongitudinalProfileSettingProvider Members

        /// <summary>
        /// Set a settings value.
        /// </summary>
        /// <param name="taskID">ID of the task/subtask e.g. "AssignCatchment.ManholePipe".</param>
        /// <param name="propertyName">Name of the property e.g. "Top".</param>
        /// <param name="value">Value for the property.</param>
        public void SetValue(string taskID, string propertyName, object value)
        {
            if (!String.IsNullOrEmpty(taskID))
            {
                SetValues(taskID, propertyName, value);
            }
        }

        /// <summary>
        /// Set a settings value.
        /// </summary>
        /// <param name="taskID">ID of the task/subtask e.g. "AssignCatchment.ManholePipe".</param>
        /// <param name="propertyName">Name of the property e.g. "Top".</param>
        /// <param name="value">Value for the property.</param>
        private void SetValues(string taskID, string propertyName, object value)
        {
            try
            {
                if (!string.IsNullOrEmpty(taskID))
                {
                    // The dotted ID is split into path segments, with empty segments dropped, so
                    // "A..B" is treated like "A.B".
                    string[] subTaskIDs = taskID.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (subTaskIDs.Length > 0) // "AssignCatchment", "ManholePipe"
                    {
                        IFOGComplexProperty subTask = m_lpSettingsTask.ComplexProperties.GetPropertyByName(subTaskIDs[0]);

                        if (subTask == null)
                        {
                            subTask = new FOGComplexProperty
                                      {
                                          Name = subTaskIDs[0]
                                      };

                            m_lpSettingsTask.ComplexProperties.AddProperty(subTask);
                        }

                        // Creates the intermediate complex properties along the path as needed;
                        // the last segment is handled separately below.
                        for (int s = 1; s < subTaskIDs.Length - 1; s++)
                        {
                            IFOGComplexProperty subTask2 = subTask.ComplexProperties.GetPropertyByName(subTaskIDs[s]);
                            if (subTask2 == null)
                            {
                                subTask2 = new FOGComplexProperty
                                {
                                    Name = subTaskIDs[s]
                                };

                                subTask.ComplexProperties.AddProperty(subTask2);
                            }

                            subTask = subTask2;
                        }

                        string propName = subTaskIDs[subTaskIDs.Length - 1];
                        // When the last segment differs from the property name, it becomes one
                        // more complex level and the property is stored under it.
                        // "AssignCatchment.ManholePipe" with "Top" gives AssignCatchment, then
                        // ManholePipe, then Top. When they are equal, the property sits directly
                        // under the previous level.
                        if (propName != propertyName)
                        {
                            IFOGComplexProperty subTask2 = subTask.ComplexProperties.GetPropertyByName(propName);
                            if (subTask2 == null)
                            {
                                subTask2 = new FOGComplexProperty
                                {
                                    Name = propName
                                };

                                subTask.ComplexProperties.AddProperty(subTask2);
                            }

                            subTask = subTask2;
                            propName = propertyName;
                        }

                        IFogSimpleProperty property = subTask.SimpleProperties.GetPropertyByName(propName);

                        if (property == null)
                        {
                            property = new FogSimpleProperty()
                            {
                                Name = propName
                            };

                            subTask.SimpleProperties.AddProperty(property);
                        }

                        // Values are stored as text, and null is stored as an empty string; the
                        // getters treat an empty string as missing.
                        property.Value = (value == null ? String.Empty : value.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Creates the exception object without throwing it, so a failing write does not
                // reach the caller.
                new FOGException("LongitudinalProfileSettingProvider::SetValues", ex);
            }
        }

        /// <summary>
        /// Get a settings value.
        /// </summary>
        /// <param name="taskID">ID of the task/subtask e.g. "AssignCatchment.ManholePipe".</param>
        /// <param name="propertyName">Name of the property e.g. "Top".</param>
        /// <param name="defaultValue">Value returned when not succeed to find property.</param>
        /// <returns>Value of property, otherwise the default value.</returns>
        public bool GetValue(string taskID, string propertyName, bool defaultValue)
        {
            System.Boolean returnValue = defaultValue;

            try
            {
                string settingsValue = GetValue(taskID, propertyName);

                // Empty or missing text keeps the default; text that cannot be parsed also falls
                // back to the default through the catch.
                if (!String.IsNullOrEmpty(settingsValue))
                {
                    returnValue = Convert.ToBoolean(settingsValue);
                }
            }
            catch (Exception)
            {
                returnValue = defaultValue;
            }

            return returnValue;
        }

        /// <summary>
        /// Get a settings value.
        /// </summary>
        /// <param name="taskID">ID of the task/subtask e.g. "AssignCatchment.ManholePipe".</param>
        /// <param name="propertyName">Name of the property e.g. "Top".</param>
        /// <param name="defaultValue">Value returned when not succeed to find property.</param>
        /// <returns>Value of property, otherwise the default value.</returns>
        public int GetValue(string taskID, string propertyName, int defaultValue)
        {
            System.Int32 returnValue = defaultValue;

            try
            {
                string settingsValue = GetValue(taskID, propertyName);

                if (!String.IsNullOrEmpty(settingsValue))
                {
                    returnValue = Convert.ToInt32(settingsValue);
                }
            }
            catch (Exception)
            {
 
            }

            return returnValue;
        }

        /// <summary>
        /// Get a settings value.
        /// </summary>
        /// <param name="taskID">ID of the task/subtask e.g. "AssignCatchment.ManholePipe".</param>
        /// <param name="propertyName">Name of the property e.g. "Top".</param>
        /// <param name="defaultValue">Value returned when not succeed to find property.</param>
        /// <returns>Value of property, otherwise the default value.</returns>
        public float GetValue(string taskID, string propertyName, float defaultValue)
        {
            System.Single returnValue = defaultValue;

            try
            {
                string settingsValue = GetValue(taskID, propertyName);

                if (!String.IsNullOrEmpty(settingsValue))
                {
                    try
                    {
                        // First parses with the current culture, then retries with the invariant
                        // culture, so for example "1.5" still parses on a system that uses a
                        // decimal comma.
                        returnValue = Single.Parse(settingsValue, NumberStyles.Float, CultureInfo.CurrentCulture);
                    }
                    catch 
                    {
                        returnValue = Convert.ToSingle(settingsValue, CultureInfo.InvariantCulture.NumberFormat);
                    }
                }
            }
            catch (Exception)
            {

            }

            return returnValue;
        }

        /// <summary>
        /// Get a settings value.
        /// </summary>
        /// <param name="taskID">ID of the task/subtask e.g. "AssignCatchment.ManholePipe".</param>
        /// <param name="propertyName">Name of the property e.g. "Top".</param>
        /// <param name="defaultValue">Value returned when not succeed to find property.</param>
        /// <returns>Value of property, otherwise the default value.</returns>
        public double GetValue(string taskID, string propertyName, double defaultValue)
        {
            System.Double returnValue = defaultValue;

            try
            {
                string settingsValue = GetValue(taskID, propertyName);

                if (!String.IsNullOrEmpty(settingsValue))
                {
                    // First parses with the current culture, then retries with the invariant
                    // culture, as the float overload does.
                    try
                    {
                        returnValue = Double.Parse(settingsValue, NumberStyles.Float, CultureInfo.CurrentCulture);
                    }
                    catch
                    {
                        returnValue = Convert.ToDouble(settingsValue, CultureInfo.InvariantCulture.NumberFormat);
                    }
                }
            }
            catch (Exception)
            {

            }

            return returnValue;
        }

        /// <summary>
        /// Get a settings value.
        /// </summary>
        /// <param name="taskID">ID of the task/subtask e.g. "AssignCatchment.ManholePipe".</param>
        /// <param name="propertyName">Name of the property e.g. "Top".</param>
        /// <param name="defaultValue">Value returned when not succeed to find property.</param>
        /// <returns>Value of property, otherwise the default value.</returns>
        public string GetValue(string taskID, string propertyName, string defaultValue)
        {
            System.String returnValue = defaultValue;

            try
            {
                string settingsValue = GetValue(taskID, propertyName);

                // An empty stored string counts as missing and returns the default.
                if (!String.IsNullOrEmpty(settingsValue))
                {
                    returnValue = settingsValue;
                }
            }
            catch (Exception)
            {

            }

            return returnValue;
        }

        /// <summary>
        /// Get a settings value.
        /// </summary>
        /// <param name="taskID">ID of the task/subtask e.g. "AssignCatchment.ManholePipe".</param>
        /// <param name="propertyName">Name of the property e.g. "Top".</param>
        /// <returns>Requested value, otherwise null.</returns>
        private string GetValue(string taskID, string propertyName)
        {
            try
            {
                if (!string.IsNullOrEmpty(taskID))
                {
                    string[] subTaskIDs = taskID.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (subTaskIDs.Length > 0) // "AssignCatchment", "ManholePipe"
                    {
                        IFOGComplexProperty subTask = m_lpSettingsTask.ComplexProperties.GetPropertyByName(subTaskIDs[0]);

                        if (subTask != null)
                        {
                            for (int s = 1; s < subTaskIDs.Length - 1; s++)
                            {
                                IFOGComplexProperty subTask2 = subTask.ComplexProperties.GetPropertyByName(subTaskIDs[s]);

                                if (subTask2 != null)
                                {
                                    subTask = subTask2;
                                }
                                else
                                {
                                    // When an intermediate level is missing, the walk stops early,
                                    // and the lookup below runs on the deepest level that was
                                    // found.
                                    break;                //there is no suitable instance in you setting: returning of default value
                                }
                            }

                            string propName = subTaskIDs[subTaskIDs.Length - 1];
                            // Mirrors the layout used by SetValues: the last path segment is a
                            // complex level unless it equals the property name. If that level is
                            // missing, the lookup falls back to a property named after the
                            // segment.
                            if (propName != propertyName)
                            {
                                IFOGComplexProperty subTask2 = subTask.ComplexProperties.GetPropertyByName(propName);

                                if (subTask2 != null)
                                {
                                    subTask = subTask2;
                                    propName = propertyName;
                                }
                            }

                            IFogSimpleProperty property = subTask.SimpleProperties.GetPropertyByName(propName);

                            if (property != null)
                            {
                                return property.Value;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                new FOGException("LongitudinalProfileSettingProvider::GetValue", ex);
            }

            return null;
        }

        /// <summary>
        /// Gets the name list of sub element fog instance in doted id tasks, which belongs to the given id of the task.
        /// </summary>
        /// <param name="taskID">ID of task in the setting.</param>
        /// <returns>Task sub-element names of the given ID task.</returns>
        public string[] GetSubElementNames(string taskID)
        {
            try
            {
                if (!string.IsNullOrEmpty(taskID))
                {
                    string[] subTaskIDs = taskID.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (subTaskIDs.Length > 0) // "AssignCatchment", "ManholePipe"
                    {
                        IFOGComplexProperty subTask = m_lpSettingsTask.ComplexProperties.GetPropertyByName(subTaskIDs[0]);

                        if (subTask != null)
                        {
                            // Unlike the value lookups, every segment, including the last one,
                            // must exist as a complex property; otherwise null is returned.
                            for (int s = 1; s < subTaskIDs.Length; s++)
                            {
                                IFOGComplexProperty subTask2 = subTask.ComplexProperties.GetPropertyByName(subTaskIDs[s]);
                                if (subTask2 != null)
                                {
                                    subTask = subTask2;
                                }
                                else
                                {
                                    return null;
                                }
                            }

                            // Returns only the names of the child complex properties, not the
                            // simple ones; an empty array means the level exists but has no
                            // children.
                            string[] subElementNames = new string[subTask.ComplexProperties.Count];

                            for (int i = 0; i < subTask.ComplexProperties.Count; i++)
                            {
                                subElementNames[i] = subTask.ComplexProperties.GetProperty(i).Name;
                            }

                            return subElementNames;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                new FOGException("LongitudinalProfileSettingProvider::GetValue", ex);
            }

            return null;
        }

        /// <summary>
        /// Reads the setting values according to the saved settings.
        /// </summary>
        public void LoadSettings()
        {
            // Requires a user; with the provider in its empty state this throws.
            m_user.LoadSettings();
        }

        /// <summary>
        /// Saves the actual setting values to the settings file.
        /// </summary>
        public void SaveSettings()
        {
            m_user.SaveSettings();
        }

        /// <summary>
        /// Removes all property instances under the given dot splitted ID.
        /// </summary>
        /// <param name="taskID">ID of the newly removed task.</param>
        public void RemoveAllValues(string taskID)
        {
            RemoveSubtree(taskID);
        }

        /// <summary>
        /// Removes all child instance of the given ID complex element with doted splitted ID.
        /// </summary>
        /// <param name="taskID">ID of the newly removed doted splitted complex property.</param>
        private void RemoveSubtree(string taskID)
        {
            try
            {
                if (!string.IsNullOrEmpty(taskID))
                {
                    string[] subTaskIDs = taskID.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (subTaskIDs.Length > 0) // "AssignCatchment", "ManholePipe"
                    {
                        IFOGComplexProperty subTask = m_lpSettingsTask.ComplexProperties.GetPropertyByName(subTaskIDs[0]);

                        if (subTask != null)
                        {
                            IFOGComplexProperty parent = subTask;
                            // Keeps track of the parent so the target can be detached after it has
                            // been cleared.
                            for (int s = 1; s < subTaskIDs.Length; s++)
                            {
                                IFOGComplexProperty subTask2 = subTask.ComplexProperties.GetPropertyByName(subTaskIDs[s]);

                                if (subTask2 != null)
                                {
                                    parent = subTask;
                                    subTask = subTask2;
                                }
                                else
                                {
                                    return;
                                }
                            }

                            if (subTask.ComplexProperties != null)
                            {
                                subTask.ComplexProperties.Clear();
                            }

                            if (subTask.SimpleProperties != null)
                            {
                                subTask.SimpleProperties.Clear();
                            }

                            // For a single-segment ID the parent is the target itself, so this
                            // removes the property from its own children and leaves the top-level
                            // entry in place.
                            parent.ComplexProperties.RemoveProperty(subTask.Name);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
