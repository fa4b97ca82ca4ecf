/*
 * Decides whether a given element may be deleted.
 */
namespace FOG.Interfaces
{
	public interface IFogElementApplicableToDeletionDecider
	{
		bool CanDeleteElement(IFogElement element);
	}
}
