using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.GraphControls.Controls
{
    /// <summary>
    /// Windows of one kind: the first one is the main window, the current one is the last shown.
    /// </summary>
    public abstract class FogWindowCollection : IFogWindowCollection
    {
        private readonly List<IFogWindow> m_windows = new List<IFogWindow>();
        private IFogWindow m_mainWindow;
        private IFogWindow m_currentWindow;

        public bool IsEmpty
        {
            get { return m_windows.Count == 0; }
        }

        /// <summary>
        /// The first window unless another is set.
        /// </summary>
        public IFogWindow MainWindow
        {
            get { return m_mainWindow ?? m_windows.FirstOrDefault(); }
            set { m_mainWindow = value; }
        }

        public IList<IFogWindow> AvailableWindows
        {
            get { return m_windows; }
        }

        public abstract IFogWindow CreateNewWindow();

        /// <summary>
        /// The window set as current while it is in the collection, else the last one.
        /// </summary>
        public IFogWindow CurrentWindow
        {
            get { return m_currentWindow != null && m_windows.Contains(m_currentWindow) ? m_currentWindow : m_windows.LastOrDefault(); }
            set { m_currentWindow = value; }
        }

        public bool IsAnyWindowVisible()
        {
            return m_windows.Any(window => window != null && window.IsVisible());
        }

        public void ShowCurrentWindow()
        {
            Show(CurrentWindow);
        }

        public void ShowMainWindow()
        {
            Show(MainWindow);
        }

        public void ShowLastWindow()
        {
            Show(m_windows.LastOrDefault());
        }

        public void HideAllWindows()
        {
            foreach (IFogWindow window in m_windows.ToArray())
                Hide(window);
        }

        public void HideAllWindowsButNotMain()
        {
            IFogWindow mainWindow = MainWindow;
            foreach (IFogWindow window in m_windows.ToArray())
            {
                if (window != mainWindow)
                    Hide(window);
            }
        }

        private static void Show(IFogWindow window)
        {
            if (window != null)
                window.ShowWindow();
        }

        private static void Hide(IFogWindow window)
        {
            if (window != null && window.IsVisible())
                window.CloseWindow();
        }

        /// <summary>
        /// Disposes every window and empties the collection.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (IFogWindow window in m_windows.ToArray())
            {
                if (window != null)
                    window.DisposeWindow();
            }
            m_windows.Clear();
            m_mainWindow = null;
            m_currentWindow = null;
        }
    }
}
