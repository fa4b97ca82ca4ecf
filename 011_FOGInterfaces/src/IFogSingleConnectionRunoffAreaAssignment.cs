namespace FOG.Interfaces
{
	/// <summary>
	/// Runoff area assignment with a single inlet.
	/// </summary>
	public interface IFogSingleConnectionRunoffAreaAssignment : IFogRunoffAreaAssignment
	{
		/// <summary>
		/// The ID of the one inlet this runoff area drains to.
		/// </summary>
		string InletId { get; set; }
	}
}
