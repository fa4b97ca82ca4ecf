/*
 * A two-dimensional rectangle exposed through several views of the same extent: per-axis doubles,
 * point and size objects, and a pair of IDomain1D axis domains. The Set overloads take the
 * rectangle from coordinates, from a location and size, or from another domain. Contains and
 * IsIntersected only test the rectangle, while the UnionWith, Zoom and Translate families change
 * it. IsEmpty reports whether the rectangle is empty.
 */
namespace FOG.Interfaces
{
public interface IDomain2D
{
	double MinX { get; set; }
	double MinY { get; set; }
	IPoint2D Min { get; set; }

	double SizeX { get; set; }
	double SizeY { get; set; }
	ISize2D Size { get; set; }

	bool IsEmpty { get; }

	double MaxX { get; set; }
	double MaxY { get; set; }
	IPoint2D Max { get; set; }

	double MiddleX { get; set; }
	double MiddleY { get; set; }
	IPoint2D Middle { get; set; }

	double MaxSizeX { get; set; }
	double MaxSizeY { get; set; }
	IPoint2D MaxSize { get; set; }

	IDomain1D DomainX { get; set; }
	IDomain1D DomainY { get; set; }

	void Set( double pointX, double pointY, double sizeX, double sizeY );
	void Set( IPoint2D location, ISize2D size );
	void Set( IDomain2D domain2D );

	bool Contains( double x, double y );
	bool Contains( IPoint2D point );
	bool Contains( IDomain2D testr );

	/// <summary>
	/// These UnionWith overloads return void, unlike IDomain1D.UnionWith, which returns an
	/// IDomain1D.
	/// </summary>
	void UnionWith( IDomain2D domain );
	void UnionWith( double minX, double minY, double maxX, double maxY );
	void UnionWith( double x, double y );
	void UnionWith( IPoint2D point );

	bool IsIntersected( IDomain2D domain2D );

	bool Zoom( double alpha );
	bool ZoomX( double alpha );
	bool ZoomY( double alpha );
	bool ZoomIn( IDomain2D domain2D );
	bool ZoomOut( IDomain2D domain2D );
	bool ZoomToSize( ISize2D size );

	bool Translate( IPoint2D fromPoint, IPoint2D toPoint );
	bool Translate( double intervalX, double intervalY );
}
}
