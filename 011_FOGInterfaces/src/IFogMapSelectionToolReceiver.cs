/*
 * Receives the selected geometry with a key, and notice of tool deactivation.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
	public interface IFogMapSelectionToolReceiver
	{
		void OnDeactiveTool();

		void OnMapSelected(IGeometry selection, string key);
	}
}
