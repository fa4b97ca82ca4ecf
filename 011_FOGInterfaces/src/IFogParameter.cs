namespace FOG.Interfaces
{
	/// <summary>
	/// One named row of a parameter set; it can be told apart and renamed by its ID.
	/// </summary>
	public interface IFogParameter : IFogParameterBuffer, IDistinguishable, IRenamable
	{
	}
}
