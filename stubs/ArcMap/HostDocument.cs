// Stands in for the host's document (ArcMap's MxDocument: IDocument, IMxDocument and the document
// events): one data frame to start with, the page layout, the command bars and the undo stack.
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;

namespace ArcMap
{
    public class HostDocument : IDocument, IMxDocument, IDocumentEvents_Event
    {
        private readonly HostApplication m_application;
        private HostMaps m_maps;
        private IMap m_focusMap;
        private IActiveView m_activeView;
        private IPageLayout m_pageLayout;

        public HostDocument(HostApplication application)
        {
            m_application = application;
            Clear();
        }

        /// <summary>
        /// Empties the document as a new one starts: one data frame, shown in the data view, an empty page
        /// layout and undo stack. The document object stays, as with the host, so its event handlers do too.
        /// </summary>
        public void Clear()
        {
            m_maps = new HostMaps();
            IMap map = new MapClass { Name = "Layers" };
            m_maps.Add(map);
            m_focusMap = map;
            m_activeView = (IActiveView)map;
            m_pageLayout = new PageLayoutClass();
            ((HostAppDisplay)m_application.Display).Follow(m_activeView);
            OperationStack = new HostOperationStack();
            Title = "Untitled";
            Path = null;
        }

        /// <summary>Where the document was opened from or saved to.</summary>
        public string Path { get; set; }

        #region IDocument

        public ICommandBars CommandBars => m_application.CommandBars;

        public UID ID { get; } = new UIDClass { Value = "esriArcMapUI.MxDocument" };

        public string Title { get; set; }

        public IApplication Parent => m_application;

        public string Type => "ArcMap Document";

        public bool Accelerator => false;

        #endregion

        #region IMxDocument

        public IActiveView ActiveView
        {
            get { return m_activeView; }
            set
            {
                if (value == null || ReferenceEquals(value, m_activeView)) return;
                m_activeView = value;
                ((HostAppDisplay)m_application.Display).Follow(value);
                ActiveViewChanged?.Invoke();
                m_application.RefreshWindow();
            }
        }

        public IActiveView ActivatedView => m_activeView;

        public IMap FocusMap
        {
            get { return m_focusMap; }
            set
            {
                if (value == null || ReferenceEquals(value, m_focusMap)) return;
                int count = m_maps.Count;
                m_maps.Add(value);
                if (m_maps.Count != count) MapsChanged?.Invoke();
                m_focusMap = value;
                // In the data view the focus map is the view.
                if (!(m_activeView is IPageLayout)) ActiveView = (IActiveView)value;
            }
        }

        public IMaps Maps => m_maps;

        public IPageLayout PageLayout
        {
            get { return m_pageLayout; }
            set { if (value != null) m_pageLayout = value; }
        }

        public ISymbol DefaultFillSymbol { get; set; } = new SimpleFillSymbolClass();

        /// <summary>The host shows no table of contents, so no layer is selected in it.</summary>
        public IEnumLayer SelectedLayers => null;

        public ILayer SelectedLayer => null;

        public object SelectedItem { get; set; }

        public void UpdateContents()
        {
            m_application.RefreshWindow();
        }

        public void AddLayer(ILayer layer)
        {
            m_focusMap.AddLayer(layer);
            m_application.RefreshWindow();
        }

        public void AddLayers(IEnumLayer layers, bool autoArrange)
        {
            m_focusMap.AddLayers(layers, autoArrange);
            m_application.RefreshWindow();
        }

        public IOperationStack OperationStack { get; private set; }

        #endregion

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
