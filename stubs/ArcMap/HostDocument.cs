// Stands in for the host's document (ArcMap's MxDocument with its document events): the ArcObjects
// stand-in's document with the application as parent, the host's command bars, and the events the host
// raises as documents are made, opened and closed and the active view changes.
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;

namespace ArcMap
{
    public class HostDocument : MxDocumentClass, IMxDocument, IDocumentEvents_Event
    {
        public HostDocument(HostApplication application)
        {
            Parent = application;
            CommandBars = application.CommandBars;
        }

        /// <summary>Where the document was opened from or saved to.</summary>
        public string Path { get; set; }

        /// <summary>The view shown; setting another raises ActiveViewChanged.</summary>
        public new IActiveView ActiveView
        {
            get { return base.ActiveView; }
            set
            {
                if (value == null || ReferenceEquals(value, base.ActiveView)) return;
                base.ActiveView = value;
                ActiveViewChanged?.Invoke();
            }
        }

        /// <summary>The map in focus; a map not yet in the document joins it (MapsChanged), and in the data view it becomes the view.</summary>
        public new IMap FocusMap
        {
            get { return base.FocusMap; }
            set
            {
                if (value == null || ReferenceEquals(value, base.FocusMap)) return;
                if (!ContainsMap(value))
                {
                    Maps.Add(value);
                    MapsChanged?.Invoke();
                }
                base.FocusMap = value;
                if (!(ActiveView is IPageLayout)) ActiveView = (IActiveView)value;
            }
        }

        /// <summary>
        /// Empties the document as a new one starts: one data frame, shown in the data view, an empty page
        /// layout and undo stack. The document object stays, as with the host, so its event handlers do too.
        /// </summary>
        public void Clear()
        {
            while (Maps.Count > 0) Maps.Remove(Maps.get_Item(0));
            var map = new MapClass();
            Maps.Add(map);
            base.FocusMap = map;
            base.ActiveView = map;
            PageLayout = new PageLayoutClass();
            OperationStack.Reset();
            SelectedItem = null;
            Title = "Untitled";
            Path = null;
        }

        /// <summary>Takes the maps and layout of a map document in place of the document's.</summary>
        public void Load(IMapDocument mapDocument)
        {
            Clear();
            if (mapDocument.MapCount > 0)
            {
                Maps.Remove(base.FocusMap);
                for (int i = 0; i < mapDocument.MapCount; i++) Maps.Add(mapDocument.get_Map(i));
                base.FocusMap = Maps.get_Item(0);
                base.ActiveView = (IActiveView)base.FocusMap;
            }
            if (mapDocument.PageLayout != null) PageLayout = mapDocument.PageLayout;
        }

        private bool ContainsMap(IMap map)
        {
            for (int i = 0; i < Maps.Count; i++)
                if (ReferenceEquals(Maps.get_Item(i), map)) return true;
            return false;
        }

        #region IDocumentEvents_Event

        public event IDocumentEvents_NewDocumentEventHandler NewDocument;
        public event IDocumentEvents_OpenDocumentEventHandler OpenDocument;
        public event IDocumentEvents_CloseDocumentEventHandler CloseDocument;
        public event IDocumentEvents_BeforeCloseDocumentEventHandler BeforeCloseDocument;
        public event IDocumentEvents_ActiveViewChangedEventHandler ActiveViewChanged;
        public event IDocumentEvents_MapsChangedEventHandler MapsChanged;

        public void RaiseNewDocument()
        {
            NewDocument?.Invoke();
        }

        public void RaiseOpenDocument()
        {
            OpenDocument?.Invoke();
        }

        /// <summary>Asks before the document closes; true when a handler wants it kept open.</summary>
        public bool RaiseBeforeCloseDocument()
        {
            bool cancel = false;
            if (BeforeCloseDocument != null)
                foreach (IDocumentEvents_BeforeCloseDocumentEventHandler handler in BeforeCloseDocument.GetInvocationList())
                    cancel |= handler();
            return cancel;
        }

        public void RaiseCloseDocument()
        {
            CloseDocument?.Invoke();
        }

        #endregion
    }
}
