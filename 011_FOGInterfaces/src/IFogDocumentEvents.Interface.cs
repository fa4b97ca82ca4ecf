/*
 * Exposes a document's new, open, close, before-close, active-view-changed and save events as .NET
 * events, with a Release method.
 */
using System;
using ESRI.ArcGIS.Framework;

namespace FOG.Interfaces
{
	public interface IFogDocumentEvents
	{
		event IFOGDocumentEvents_NewDocumentEventHandler NewDocument;
		event IFOGDocumentEvents_OpenDocumentEventHandler OpenDocument;
		event IFOGDocumentEvents_CloseDocumentEventHandler CloseDocument;
		event IFOGDocumentEvents_BeforeCloseDocumentEventHandler BeforeCloseDocument;
		event IFOGDocumentEvents_ActiveViewChangedEventHandler ActiveViewChanged;
		event EventHandler SaveDocument;

		void Release();
	}
}
