using FOG.Interfaces;

namespace FogHeInterfaces
{
	/// <summary>
	/// Input options of the current user that the application's input settings page edits; the
	/// project parts read them through the settings manager's InputSettings.
	/// </summary>
	public interface IHe7InputSettings : IFogSettings
	{
		bool HystemExpertMode { get; set; }
		bool ExtranExpertMode { get; set; }
		bool ShowExtensions { get; set; }
	}
}
