/*
 * A disposable set of windows with a settable main and current window. It creates new windows and
 * shows or hides them in groups: the current, main or last window, all windows, or all but the
 * main one.
 */
using System;
using System.Collections.Generic;


namespace FOG.Interfaces
{
    public interface IFogWindowCollection : IDisposable
    {
        bool IsEmpty { get; }

        IFogWindow MainWindow { get; set; }

        IList<IFogWindow> AvailableWindows { get; }

        IFogWindow CreateNewWindow();

        IFogWindow CurrentWindow { get; set; }

        bool IsAnyWindowVisible();

        void ShowCurrentWindow();

        void ShowMainWindow();

        void ShowLastWindow();

        void HideAllWindows();

        void HideAllWindowsButNotMain();
    }
}
