/*
 * Checks whether an ID is unique within a given FOG element.
 */
namespace FOG.Interfaces
{
	public interface IFogSingleIdUniquenessVerifier
	{
		bool IsUniqueId(IFogElement element, string id);
	}
}
