/*
 * Dockable time series viewer window that has no implementation of its own. Its content is
 * whatever viewer control is assigned, and it reports itself as its user data.
 */
using FOG.Common.Properties;
using System.Windows.Forms;
using FOG.GraphControls.ArcMapCommons;
using FOG.Interfaces;

namespace FOG.GraphControls
{
	/// <summary>
	/// Окно просмотра временных рядов: показывает заданный ему элемент просмотра. Данные окна - само окно.
	/// </summary>
	public class FormTimeSeriesViewer : FogDockableWindowForm
	{
		private ITimeSerieViewerControl m_viewer;

		public FormTimeSeriesViewer()
			: base("FormTimeSeriesViewer", Resources.CAPTION_TIME_SERIES_VIEWER)
		{
		}

		public int ChildHWND
		{
			get { return ChildHwnd; }
		}

		/// <summary>
		/// Элемент просмотра, заполняющий окно.
		/// </summary>
		public ITimeSerieViewerControl Viewer
		{
			get { return m_viewer; }
			set
			{
				// The previous viewer is removed before the new one is added, so at most one fills
				// the window. A viewer that is not a Control is stored but not shown.
				if (m_viewer is Control oldControl)
					Controls.Remove(oldControl);
				m_viewer = value;
				if (m_viewer is Control control)
				{
					control.Dock = DockStyle.Fill;
					Controls.Add(control);
				}
			}
		}

		public override object UserData
		{
			get { return this; }
		}

		public override void OnCreate(object hook)
		{
		}

		protected override IFogDockableWindowImpl GetImplementation(IDockableWindowImplementations implementations)
		{
			// No implementation is looked up; the window gets its content only through Viewer.
			return null;
		}
	}
}
