using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;


namespace FOG.Interfaces
{
/// <summary>
/// Raised after the view refreshes. Envelope and data describe the refreshed part.
/// </summary>
public delegate void IFOGActiveViewEvents_ViewRefreshedEventHandler (IActiveView view, esriViewDrawPhase phase, object Data, IEnvelope envelope);

/// <summary>
/// Raised after a draw phase, with the display that was used.
/// </summary>
public delegate void IFOGActiveViewEvents_AfterDrawEventHandler (IDisplay display, esriViewDrawPhase phase);

/// <summary>
/// Takes no arguments; handlers must read the current selection themselves.
/// </summary>
public delegate void IFOGActiveViewEvents_SelectionChangedEventHandler ();

/// <summary>
/// Focus map is changed when there is not selected any other (any other yet, focus to selected an other map)
/// </summary>
public delegate void IFOGActiveViewEvents_FocusMapChangedEventHandler ();
}
