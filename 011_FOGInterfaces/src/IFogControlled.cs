namespace FOG.Interfaces
{
	/// <summary>
	/// Allows to control state of a generic window
	/// </summary>
	public interface IFogControlled : IFogProjectChangeListener
	{
		/// <summary>
		/// Enables or disables the window, for example when the project state changes.
		/// </summary>
		void ChangeEnableState( bool enabled );
	}
}
