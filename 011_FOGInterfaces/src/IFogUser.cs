using System;
using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
	/// <summary>
	/// The user class is the main class for all user specific information.
	/// It is a singleton (registered for the current AppDomain in an IFogSingleton object)
	/// </summary>
	public interface IFogUser
	{
        /// <summary>
        /// The user name  
        /// </summary>
        string UserName { get; }

        IFogUserSettings Settings { get; }

        IFOGRecentProjects RecentProjects { get; }

        IFOGRecentPaths RecentPaths { get; }

        IFogRecentDialogDimensions DialogDimensions { get; }

        IFogRecentMinimizedControlStates MinimizedControlStates { get; }

        void Delete();

        void LoadSettings();

        void SaveSettings();

        //end settings section
        
        bool RemoveAllValues(string taskID);

		bool RemoveValue(string taskID, object value);

		/// <summary>
		/// Values are stored per task and property name.
		/// </summary>
		void SetValue(string taskID, string propertyName, object value);

		/// <summary>
		/// Each overload returns defaultValue when no value is stored.
		/// </summary>
		object GetValue(string taskID, string propertyName, object defaultValue);

		bool GetValue(string taskID, string propertyName, bool defaultValue);

		int GetValue(string taskID, string propertyName, int defaultValue);

		float GetValue(string taskID, string propertyName, float defaultValue);

		double GetValue(string taskID, string propertyName, double defaultValue);

		string GetValue(string taskID, string propertyName, string defaultValue);

        void SetTypedValue<T>(string taskId, string propertyName, T value);
        /// <summary>
        /// Null when no value is stored for a value type.
        /// </summary>
        T? GetNullableTypedValue<T>(string taskId, string propertyName) where T : struct;
        T GetTypedValue<T>(string taskId, string propertyName) where T: class;
    }
}
