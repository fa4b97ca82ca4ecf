/*
 * A window that can be shown, closed, disposed and checked for visibility. It has a caption,
 * window data, a dockable view and a closing event that can be cancelled.
 */
using ESRI.ArcGIS.Framework;

namespace FOG.Interfaces
{
	public interface IFogWindow
	{
		bool IsVisible();

		void ShowWindow();

		void CloseWindow();

        object WindowData { get; }

        IDockableWindow AsDockable();

		void DisposeWindow();

        string WindowCaption { get; set; }
        event System.ComponentModel.CancelEventHandler WindowClosing;
    }
}
