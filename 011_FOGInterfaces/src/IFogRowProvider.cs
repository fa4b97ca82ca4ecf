namespace FOG.Interfaces
{
	/// <summary>
	/// Provides access to a FOG row.
	/// </summary>
	public interface IFogRowProvider
	{
		/// <summary>
		/// Gets the row.
		/// </summary>
		IFogRow Row { get; }
	}
}
