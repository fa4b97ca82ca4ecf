namespace FOG.Interfaces
{
	/// <summary>
	/// A site layer of the separate (not storm) sites.
	/// </summary>
	public interface IFogSeparateSiteLayer : IFogSiteLayer
	{
	}
}
