using System.ComponentModel;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace FOG.GraphControls.Controls
{
    /// <summary>
    /// A dockable window of the host seen as a window of a collection; its data is the user data of
    /// the dockable window.
    /// </summary>
    public abstract class FogDockableWindowWrapper : IFogWindow
    {
        private readonly IDockableWindow m_dockableWindow;

        protected FogDockableWindowWrapper(IDockableWindow dockableWindow)
        {
            m_dockableWindow = dockableWindow;
        }

        public event CancelEventHandler WindowClosing;

        public object WindowData
        {
            get { return m_dockableWindow == null ? null : m_dockableWindow.UserData; }
        }

        public string WindowCaption
        {
            get { return m_dockableWindow == null ? null : m_dockableWindow.Caption; }
            set
            {
                if (m_dockableWindow != null)
                    m_dockableWindow.Caption = value;
            }
        }

        public bool IsVisible()
        {
            return m_dockableWindow != null && m_dockableWindow.IsVisible();
        }

        public void ShowWindow()
        {
            if (m_dockableWindow != null)
                m_dockableWindow.Show(true);
        }

        /// <summary>
        /// Hides the window unless a WindowClosing handler cancels.
        /// </summary>
        public void CloseWindow()
        {
            CancelEventArgs args = new CancelEventArgs();
            WindowClosing?.Invoke(this, args);
            if (!args.Cancel && m_dockableWindow != null)
                m_dockableWindow.Show(false);
        }

        public IDockableWindow AsDockable()
        {
            return m_dockableWindow;
        }

        /// <summary>
        /// The dockable window belongs to the host, so it is only hidden.
        /// </summary>
        public virtual void DisposeWindow()
        {
            if (m_dockableWindow != null && m_dockableWindow.IsVisible())
                m_dockableWindow.Show(false);
        }
    }
}
