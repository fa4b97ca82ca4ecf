namespace FOG.Interfaces
{
	/// <summary>
	/// Layout of the value table of one kind of tabular data (pump curves, reference lines, ...).
	/// </summary>
	public interface IFogTabularDataTableLayout : IFogSpecialObjectTableLayout
	{
	}
}
