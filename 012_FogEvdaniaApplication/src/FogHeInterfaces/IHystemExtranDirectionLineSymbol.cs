namespace FogHeInterfaces
{
	/// <summary>
	/// Marks the direction line symbol that draws HYSTEM-EXTRAN flow directions.
	/// </summary>
	public interface IHystemExtranDirectionLineSymbol
	{
	}
}
