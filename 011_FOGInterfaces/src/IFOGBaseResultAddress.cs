/*
 * Base type for result addresses, each of which can render itself as a formatted string.
 */
namespace FOG.Interfaces
{
public interface IFOGBaseResultAddress
{
	string ToFormatString();
}    
}
