namespace FOG.Interfaces
{
	/// <summary>
	/// Name of one imported simulation result, kept as a row of the results table.
	/// </summary>
	public interface IFogResultName : IFogResultNameLight, IFogObservableRowProvider
	{
	}
}
