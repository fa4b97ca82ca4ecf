namespace FogHeInterfaces
{
	/// <summary>
	/// Marks the runoff dataset of a HYSTEM-EXTRAN 7 project.
	/// </summary>
	public interface IHe7RunoffDataset
	{
	}
}
