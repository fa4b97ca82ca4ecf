namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Reads and writes the longitudinal profile settings of the user. A task id is a dotted path
    /// ("AssignCatchment.ManholePipe"); missing or unreadable values give the default back.
    /// </summary>
    public interface ILongitudinalProfileSettingProvider
    {
        void SetValue(string taskID, string propertyName, object value);

        bool GetValue(string taskID, string propertyName, bool defaultValue);

        int GetValue(string taskID, string propertyName, int defaultValue);

        float GetValue(string taskID, string propertyName, float defaultValue);

        double GetValue(string taskID, string propertyName, double defaultValue);

        string GetValue(string taskID, string propertyName, string defaultValue);

        /// <summary>
        /// Names of the levels directly under the given path, or null if the path does not exist.
        /// </summary>
        string[] GetSubElementNames(string taskID);

        void LoadSettings();

        void SaveSettings();

        /// <summary>
        /// Removes everything stored under the given path.
        /// </summary>
        void RemoveAllValues(string taskID);
    }
}
