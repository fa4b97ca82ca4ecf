namespace FOG.Interfaces
{
	/// <summary>
	/// Storm runoff site layer.
	/// </summary>
	public interface IFogStormSiteLayer : IFogSiteLayer
	{
		/// <summary>
		/// Default levels for new pervious and impervious areas in this storm layer.
		/// </summary>
		double DefaultPerviousLevel { get; }
		double DefaultImperviousLevel { get; }
		bool UseCustomPerviousLevel { get; }
	}
}
