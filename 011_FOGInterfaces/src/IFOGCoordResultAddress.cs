/*
 * A result address located by a single coordinate value.
 */
namespace FOG.Interfaces
{
public interface IFOGCoordResultAddress : IFOGBaseResultAddress
{
	double Coord{get;set;}
}
}
