/*
 * A result value pairs an address, which says where, with content, which says what.
 */
namespace FOG.Interfaces
{
public interface IFOGBaseResultValue
{
	IFOGBaseResultAddress Address
	{
		get;set;
	}

	IFOGBaseResultContent Content
	{
		get;set;
	}
}   
}
