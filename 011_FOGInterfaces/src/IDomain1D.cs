/*
 * A one-dimensional interval described four ways: minimum, size, maximum and middle. Containment,
 * intersection and union compare or combine intervals, and UnionWith returns an IDomain1D; the
 * zoom and scale operations each return a bool.
 */
namespace FOG.Interfaces
{
public interface IDomain1D
{
	double MinX { get; set; }
	double SizeX { get; set; }
	double MaxX { get; set; }
	double MiddleX { get; set; }

	bool Contains( double x );
	bool Contains( IDomain1D domain1D );
	bool IsIntersected( IDomain1D domain1D );

	IDomain1D UnionWith( IDomain1D domain1D );
	IDomain1D UnionWith( double x );

	bool Zoom( double alpha );
	bool ZoomToSize( double size );
	bool ZoomIn( IDomain1D domain1D );
	bool ZoomOut( IDomain1D domain1D );
	bool Scale( double from, double to );
}
}
