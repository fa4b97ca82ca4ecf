namespace FOG.Interfaces
{
	/// <summary>
	/// Slice construction and other special processing parameters object.
	/// </summary>
	public interface IFogConnectionPointConstructionParameters
	{
		/// <summary>
		/// Specifies whether the system should show dialog after segment construction.
		/// </summary>
		bool NeedCustomize { get; set; }
	}
}
