using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;

namespace FOG.Interfaces
{
/// <summary>
/// Source of graphs that can draw into any rectangle.
/// </summary>
public interface IFOGGraphProvider
{
	event OnGraphChanged GraphChanged;

	/// <summary>
	/// scaleSymbols tells whether symbols are resized to fit the rectangle.
	/// </summary>
	void DrawToCustomRectangle(Graphics graphics, Rectangle rectangle, bool scaleSymbols);

	/// <summary>
	/// Draws the graph into the rectangle through the given drawer.
	/// </summary>
	void DrawToCustomRectangle(ISimpleDrawer drawer, Rectangle rectangle);
}
}
