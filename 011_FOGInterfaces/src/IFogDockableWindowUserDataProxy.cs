namespace FOG.Interfaces
{
	/// <summary>
	/// An implementation interface for dockable window controls
	/// </summary>
	public interface IFogDockableWindowUserDataProxy
	{
		/// <summary>
		/// User data handed to the dockable window.
		/// </summary>
		object UserData { get; }
	}
}
