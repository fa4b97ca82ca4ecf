namespace FOG.Interfaces
{
	/// <summary>
	/// Summary description for IFogUserSettings.
	/// </summary>
	public interface IFogUserSettings
	{
        IFOGTasks Tasks { get; }
	}
}
