/*
 * Asks whether a FOG object can be assigned, or already is.
 */
namespace FOG.Interfaces
{
	public interface IFogRunoffObjectDataset
	{
		bool CanAssign(IFogObject fogObject);
		bool IsAssigned(IFogObject fogObject);
	}
}
