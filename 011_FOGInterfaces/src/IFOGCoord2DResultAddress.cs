/*
 * A result address located by a pair of X and Y coordinates.
 */
namespace FOG.Interfaces
{
public interface IFOGCoord2DResultAddress : IFOGBaseResultAddress
{
	double CoordX{get;set;}
	double CoordY{get;set;}
}
}
