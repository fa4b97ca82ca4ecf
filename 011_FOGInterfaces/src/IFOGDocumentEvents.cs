/*
 * Delegates for document lifecycle events: new, open and close, plus active view changes. Only the
 * before-close handler returns a value, a bool; all the others return void.
 */
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace FOG.Interfaces
{
public delegate bool IFOGDocumentEvents_BeforeCloseDocumentEventHandler ();

public delegate void IFOGDocumentEvents_NewDocumentEventHandler ();

public delegate void IFOGDocumentEvents_OpenDocumentEventHandler ();

public delegate void IFOGDocumentEvents_ActiveViewChangedEventHandler ();

public delegate void IFOGDocumentEvents_CloseDocumentEventHandler ();

}
