/*
 * Callback signature for drawing code that renders only through the simple drawer it is handed.
 */
namespace FOG.Interfaces {
	public delegate void DrawMethod(ISimpleDrawer drawer);
}
