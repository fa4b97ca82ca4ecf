/*
 * Carries a child process warning or error together with geometry for the map: points, lines and
 * polylines. Explicit conversions copy these from the message types of ProcessMessage into new
 * objects with plain double coordinates. The constructor always sets ShowFlags to State and Log.
 */
using System.Collections.Generic;
using System.Linq;
//------------------------------------------------------------------------------------------
namespace Fog.Project.HE7Flooding2D
{
//------------------------------------------------------------------------------------------
/// <summary>
/// A warning or error of a child process that comes with geometry to be shown on the map.
/// </summary>
public class GisEventArgs : MessageEventArgs
{
	public class Point
	{
		public double x;
		public double y;
		//------------------------------------------------------------------------------------------
		public static explicit operator Point(ProcessMessage.Types.Point p_)
		{
			return new Point { x = p_.X, y = p_.Y };
		}
	}
	//------------------------------------------------------------------------------------------
	public class Line
	{
		public Point start;
		public Point end;
		//------------------------------------------------------------------------------------------
		public static explicit operator Line(ProcessMessage.Types.Line l_)
		{
			// A missing start or end is replaced by a new, default message point, so the converted
			// line never holds a null Point.
			return new Line { start = (Point)(l_.Start ?? new ProcessMessage.Types.Point()), end = (Point)(l_.End ?? new ProcessMessage.Types.Point()) };
		}
	}
	//------------------------------------------------------------------------------------------
	public class Polyline
	{
		public List<Point> points;
		//------------------------------------------------------------------------------------------
		public static explicit operator Polyline(ProcessMessage.Types.Polyline p_)
		{
			// Each message point is converted in turn, and the list keeps their order.
			return new Polyline { points = p_.Points.Select(p => (Point)p).ToList() };
		}
	}
	//------------------------------------------------------------------------------------------
	public GisEventArgs(int sender_, string message_, MessageType type_, List<Point> points_, List<Line> lines_, List<Polyline> polylines_)
		: base(sender_, message_, type_, ShowFlags.State | ShowFlags.Log)
	{
		// The lists are stored as given, without copying or null checks, so later changes the
		// caller makes to them show through these properties.
		Points = points_;
		Lines = lines_;
		Polylines = polylines_;
	}
	//------------------------------------------------------------------------------------------
	public List<Point> Points { get; private set; }
	public List<Line> Lines { get; private set; }
	public List<Polyline> Polylines { get; private set; }
}
//------------------------------------------------------------------------------------------
}
