namespace FOG.Project.Network.Construction
{
	/// <summary>
	/// Describes a manhole which is currently in edit mode. (i.e. - not saved to any storage)
	/// </summary>
	public class FogConstructedManhole
	{
		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets the levels of manhole.
		/// </summary>
		public ILevelInManhole Levels { get; set; }
	}
}
