// Stands in for the host's dockable windows (ArcMap's IDockableWindow around a registered
// IDockableWindowDef): the definition is created and handed the application at the host's start (or on
// first use), and its child window (ChildHWND) is what the host's window shows in its dock panel.
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;

namespace ArcMap
{
    public class HostDockableWindow : IDockableWindow
    {
        private readonly HostApplication m_application;
        private IDockableWindowDef m_definition;
        private bool m_created;
        private bool m_visible;
        private string m_caption;

        public HostDockableWindow(ComClass comClass, HostApplication application)
        {
            ComClass = comClass;
            m_application = application;
        }

        public ComClass ComClass { get; }

        /// <summary>What creating the definition or its OnCreate threw, if anything.</summary>
        public Exception CreationError { get; private set; }

        /// <summary>The docking asked for last.</summary>
        public esriDockFlags DockFlags { get; private set; } = esriDockFlags.esriDockRight;

        /// <summary>Raised when the window is shown or hidden.</summary>
        public event EventHandler VisibleChanged;

        /// <summary>Creates the definition (once) and calls its OnCreate with the application.</summary>
        public IDockableWindowDef Definition
        {
            get
            {
                if (m_created) return m_definition;
                m_created = true;
                try
                {
                    m_definition = (IDockableWindowDef)Activator.CreateInstance(ComClass.Type);
                    m_definition.OnCreate(m_application);
                }
                catch (Exception e)
                {
                    CreationError = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                }
                return m_definition;
            }
        }

        /// <summary>The definition's child window: the control whose handle ChildHWND gives.</summary>
        public Control ChildControl
        {
            get
            {
                IDockableWindowDef definition = Definition;
                if (definition == null) return null;
                int handle = definition.ChildHWND;
                return handle == 0 ? null : Control.FromHandle(new IntPtr(handle));
            }
        }

        #region IDockableWindow

        public string Caption
        {
            get
            {
                if (m_caption != null) return m_caption;
                try
                {
                    return Definition?.Caption ?? ComClass.ProgId;
                }
                catch (Exception)
                {
                    return ComClass.ProgId;
                }
            }
            set { m_caption = value; }
        }

        public string ID => ComClass.ClsidText;

        public string Name
        {
            get
            {
                try
                {
                    return Definition?.Name ?? ComClass.ProgId;
                }
                catch (Exception)
                {
                    return ComClass.ProgId;
                }
            }
        }

        public object UserData => Definition?.UserData;

        public bool IsVisible()
        {
            return m_visible;
        }

        public void Show(bool Show)
        {
            if (Show && Definition == null) return;
            if (m_visible == Show) return;
            m_visible = Show;
            VisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dock(esriDockFlags dockFlags, IDockableWindow referenceWindow = null, int size = 0)
        {
            if ((dockFlags & esriDockFlags.esriDockHide) != 0)
            {
                Show(false);
                return;
            }
            if ((dockFlags & ~esriDockFlags.esriDockShow) != 0) DockFlags = dockFlags & ~esriDockFlags.esriDockShow;
            if ((dockFlags & esriDockFlags.esriDockShow) != 0) Show(true);
            else VisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
