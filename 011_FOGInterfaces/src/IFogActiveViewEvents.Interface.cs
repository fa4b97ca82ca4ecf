/*
 * Exposes view draw, refresh, focus-map and selection events, plus Release and a way to switch the
 * events to another document.
 */
using ESRI.ArcGIS.Framework;

namespace FOG.Interfaces
{
	public interface IFogActiveViewEvents
	{
		event IFOGActiveViewEvents_AfterDrawEventHandler AfterDraw;
		event IFOGActiveViewEvents_ViewRefreshedEventHandler ViewRefreshed;
		event IFOGActiveViewEvents_FocusMapChangedEventHandler FocusMapChanged;
		event IFOGActiveViewEvents_SelectionChangedEventHandler SelectionChanged;

		void Release();
		void ChangeDocument(IDocument document);
	}
}
