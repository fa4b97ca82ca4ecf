// Stands in for the ArcObjects library ESRI.ArcGIS.ArcMapUI (IDocumentEvents_Event and its handlers).
namespace ESRI.ArcGIS.ArcMapUI
{
    public delegate void IDocumentEvents_NewDocumentEventHandler();

    public delegate void IDocumentEvents_OpenDocumentEventHandler();

    public delegate void IDocumentEvents_CloseDocumentEventHandler();

    public delegate bool IDocumentEvents_BeforeCloseDocumentEventHandler();

    public delegate void IDocumentEvents_ActiveViewChangedEventHandler();

    public delegate void IDocumentEvents_MapsChangedEventHandler();

    public interface IDocumentEvents_Event
    {
        event IDocumentEvents_NewDocumentEventHandler NewDocument;
        event IDocumentEvents_OpenDocumentEventHandler OpenDocument;
        event IDocumentEvents_CloseDocumentEventHandler CloseDocument;
        event IDocumentEvents_BeforeCloseDocumentEventHandler BeforeCloseDocument;
        event IDocumentEvents_ActiveViewChangedEventHandler ActiveViewChanged;
        event IDocumentEvents_MapsChangedEventHandler MapsChanged;
    }
}
