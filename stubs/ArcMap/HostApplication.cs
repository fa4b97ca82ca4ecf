// Stands in for the host's application object (ArcMap's Application: IApplication, IMxApplication,
// IDockableWindowManager, IApplicationStatus): the hook handed to extensions, commands, tools and
// dockable windows.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

namespace ArcMap
{
    public class HostApplication : IApplication, IMxApplication, IDockableWindowManager, IApplicationStatus
    {
        private readonly Registrar m_registrar;
        private readonly List<IExtension> m_extensions = new List<IExtension>();
        private readonly Dictionary<Guid, HostDockableWindow> m_dockableWindows = new Dictionary<Guid, HostDockableWindow>();
        private readonly HostDocument m_document;
        private ICommandItem m_currentTool;

        public HostApplication(Registrar registrar)
        {
            m_registrar = registrar;
            StatusBar = new HostStatusBar();
            Templates = new HostTemplates(() => m_document?.Path);
            Display = new HostAppDisplay(() => m_document?.ActiveView);
            SelectionEnvironment = new HostSelectionEnvironment();
            HostCommandBars = new HostCommandBars(this);
            m_document = new HostDocument(this);
        }

        /// <summary>The registered COM classes the host creates its commands, windows and extensions from.</summary>
        public Registrar Registrar => m_registrar;

        /// <summary>The command bars; the documents share them, as documents share the normal template.</summary>
        public HostCommandBars HostCommandBars { get; }

        public ICommandBars CommandBars => HostCommandBars;

        /// <summary>The extensions created at start, in the order they were created.</summary>
        public IList<IExtension> Extensions => m_extensions.AsReadOnly();

        /// <summary>The dockable windows created so far.</summary>
        public IEnumerable<HostDockableWindow> DockableWindows => m_dockableWindows.Values;

        /// <summary>Raised when the current tool changes.</summary>
        public event EventHandler CurrentToolChanged;

        /// <summary>Raised when a dockable window is shown or hidden.</summary>
        public event EventHandler<HostDockableWindow> DockableWindowChanged;

        /// <summary>Raised when the window is to be redrawn.</summary>
        public event EventHandler Refreshed;

        /// <summary>Set by the window: its handle.</summary>
        public int WindowHandle { get; set; }

        public void AddExtension(IExtension extension)
        {
            m_extensions.Add(extension);
        }

        #region IApplication

        public string Caption { get; set; } = "ArcMap";

        public IDocument Document => m_document;

        public HostDocument MxDocument => m_document;

        public int hWnd => WindowHandle;

        public string Name => "ArcMap";

        public IStatusBar StatusBar { get; }

        public ITemplates Templates { get; }

        public ICommandItem CurrentTool
        {
            get { return m_currentTool; }
            set
            {
                if (ReferenceEquals(value, m_currentTool)) return;
                // The tool in use is asked first; a tool that refuses stays current.
                var previous = m_currentTool?.Command as ITool;
                if (previous != null && !previous.Deactivate()) return;
                m_currentTool = value != null && value.Command is ITool ? value : null;
                CurrentToolChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Visible { get; set; }

        public IExtension FindExtensionByCLSID(UID extensionCLSID)
        {
            string identifier = Convert.ToString(extensionCLSID?.Value);
            return m_extensions.FirstOrDefault(e => m_registrar.Find(identifier)?.Type == e.GetType());
        }

        public IExtension FindExtensionByName(string extensionName)
        {
            return m_extensions.FirstOrDefault(e => string.Equals(SafeName(e), extensionName, StringComparison.Ordinal));
        }

        public void NewDocument(bool selectTemplate, string templatePath)
        {
            if (!CloseDocument()) return;
            m_document.Clear();
            RefreshWindow();
            m_document.RaiseNewDocument();
        }

        /// <summary>Opens a map document (read with the ArcObjects stand-in's MapDocumentClass) in place of the current one.</summary>
        public void OpenDocument(string Path)
        {
            var mapDocument = new MapDocumentClass();
            mapDocument.Open(Path);
            if (!CloseDocument()) return;
            m_document.Load(mapDocument);
            m_document.Title = System.IO.Path.GetFileName(Path);
            m_document.Path = Path;
            RefreshWindow();
            m_document.RaiseOpenDocument();
        }

        /// <summary>Saves the document's focus map and layout as a map document, under the path given or the one it came from.</summary>
        public void SaveDocument(string saveAsPath)
        {
            string path = string.IsNullOrEmpty(saveAsPath) ? m_document.Path : saveAsPath;
            if (string.IsNullOrEmpty(path)) throw new InvalidOperationException("The document has no file name yet.");
            var mapDocument = new MapDocumentClass();
            mapDocument.New(path);
            mapDocument.ReplaceContents(m_document.FocusMap);
            mapDocument.ReplaceContents(m_document.PageLayout);
            mapDocument.Save();
            m_document.Path = path;
            m_document.Title = System.IO.Path.GetFileName(path);
        }

        public void RefreshWindow()
        {
            Refreshed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Closes the document (unless a handler keeps it open), shuts the extensions down, last first, and asks the window to close.</summary>
        public void Shutdown()
        {
            if (IsShutDown || !CloseDocument()) return;
            IsShutDown = true;
            foreach (IExtension extension in m_extensions.AsEnumerable().Reverse())
            {
                try
                {
                    extension.Shutdown();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Shutdown of " + extension.GetType().FullName + " threw: " + e);
                }
            }
            m_extensions.Clear();
            ShutdownRequested?.Invoke(this, EventArgs.Empty);
        }

        public bool IsShutDown { get; private set; }

        /// <summary>Raised when the application has shut down: the window closes.</summary>
        public event EventHandler ShutdownRequested;

        #endregion

        #region IMxApplication

        public IAppDisplay Display { get; }

        public ISelectionEnvironment SelectionEnvironment { get; }

        public ISpatialReference ActiveSpatialReference => m_document.FocusMap?.SpatialReference;

        public bool Paper => m_document.ActiveView is IPageLayout;

        public void CopyToClipboard()
        {
        }

        #endregion

        #region IDockableWindowManager

        /// <summary>The dockable window of a registered class (CLSID or ProgID), created with the application as hook on first use.</summary>
        public IDockableWindow GetDockableWindow(UID guid)
        {
            ComClass comClass = m_registrar.Find(Convert.ToString(guid?.Value));
            if (comClass == null || !typeof(IDockableWindowDef).IsAssignableFrom(comClass.Type)) return null;

            HostDockableWindow window;
            if (!m_dockableWindows.TryGetValue(comClass.Clsid, out window))
            {
                window = new HostDockableWindow(comClass, this);
                window.VisibleChanged += (sender, e) => DockableWindowChanged?.Invoke(this, window);
                m_dockableWindows.Add(comClass.Clsid, window);
            }
            return window;
        }

        #endregion

        /// <summary>
        /// Creates every registered dockable window, hidden, and calls its OnCreate with the application,
        /// as the host does at its start; gives those whose creation threw.
        /// </summary>
        public IEnumerable<HostDockableWindow> CreateRegisteredDockableWindows()
        {
            var failed = new List<HostDockableWindow>();
            foreach (Guid clsid in ComponentCategories.ClassesOf(nameof(MxDockableWindows)))
            {
                var window = GetDockableWindow(new UIDClass { Value = clsid.ToString("B") }) as HostDockableWindow;
                if (window == null) continue;
                if (window.Definition == null || window.CreationError != null) failed.Add(window);
            }
            return failed;
        }

        #region IApplicationStatus

        public bool Initialized { get; set; }

        #endregion

        /// <summary>Closes the document unless a handler keeps it open.</summary>
        private bool CloseDocument()
        {
            if (m_document.RaiseBeforeCloseDocument()) return false;
            m_document.RaiseCloseDocument();
            return true;
        }

        private static string SafeName(IExtension extension)
        {
            try
            {
                return extension.Name;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
