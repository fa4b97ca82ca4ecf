namespace FOG.Interfaces
{
	/// <summary>
	/// Assignment of a runoff area.
	/// </summary>
	public interface IFogRunoffAreaAssignment : IFogClone
	{
		/// <summary>
		/// The assignment is treated as immutable: ChangeAreaId returns a new instance instead of
		/// altering this one.
		/// </summary>
		string AreaId { get; }
		bool Locked { get; }
		IFogRunoffAreaAssignment ChangeAreaId(string newAreaId);
	}
}
