namespace FOG.Interfaces
{
	/// <summary>
	/// Base of the filters that decide which rows are taken.
	/// </summary>
	public interface IFogRowFilter
	{
	}
}
