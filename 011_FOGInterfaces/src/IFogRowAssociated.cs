namespace FOG.Interfaces
{
	/// <summary>
	/// Attaches IFogRow to another type.
	/// </summary>
	public interface IFogRowAssociated : IFogRowProvider
	{
		/// <summary>
		/// Gets or sets the associated row.
		/// </summary>
		new IFogRow Row { get; set; }
	}
}
