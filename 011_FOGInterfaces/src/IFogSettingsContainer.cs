namespace FOG.Interfaces
{
	/// <summary>
	/// Settings page containing other settings.
	/// </summary>
	public interface IFogSettingsContainer : IFogSettings
	{
		/// <summary>
		/// Adds a page to SubSettings.
		/// </summary>
		void AddSubsettingsIntoContainer(IFogSettings subsettings);
		SettingsScope Scope { get; }
	}
}
