/*
 * Describes one runoff source area type: its element, its catchment or site kind, and its name.
 */
namespace FOG.Interfaces
{
	public interface IFogRunoffSourceAreaType
	{
		int CatchmentType { get; }
		IFogElement Element { get; }
		bool IsCatchment { get; }
		bool IsSite { get; }
		string Name { get; }
		bool EditItemAfterCreation { get; }
	}
}
