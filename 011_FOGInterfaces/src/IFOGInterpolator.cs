/*
 * Returns an approximated function value at a given x.
 */
namespace FOG.Interfaces
{
public interface IFOGInterpolator
{
	double GetApproximatedValue( double x );
}	
}
