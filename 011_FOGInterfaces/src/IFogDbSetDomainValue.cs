/*
 * Single domain value made of an integer code and its name.
 */
namespace FOG.Interfaces
{
	public interface IFogDbSetDomainValue
	{
		int Code { get; }

		string Name { get; }
	}
}
