/*
 * Exposes the element that holds the connection rows.
 */
namespace FOG.Interfaces
{
	public interface IFogConnectionRowDatasetImpl
	{
		IFogElement ConnectionElement { get; }
	}
}
