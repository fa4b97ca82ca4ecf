/*
 * A result address located by an integer time, which also has its own data format string.
 */
namespace FOG.Interfaces
{
public interface IFOGTimeResultAddress : IFOGBaseResultAddress
{
    int Time{get;set;}

	string ToDataFormat();
}    
}
