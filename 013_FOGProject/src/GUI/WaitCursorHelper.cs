/*
 * Sets the wait cursor and puts back the previous cursor state when disposed, for use as using
 * (new WaitCursorHelper().Start()). Start returns the same instance so it can be used directly in
 * the using statement. When applicationCursor is true it also sets Application.UseWaitCursor and
 * later restores that setting too.
 */
using System;
using System.Windows.Forms;

namespace FOG.Project.GUI
{
	public class WaitCursorHelper : IDisposable
	{
		private Cursor m_previousCursorState;
		private bool m_applicationPreviousWaitCursorState;
		private bool m_useApplicationCursor;

		public WaitCursorHelper Start(bool applicationCursor = false)
		{
			m_useApplicationCursor = applicationCursor;


			m_previousCursorState = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			if (applicationCursor)
			{
				m_applicationPreviousWaitCursorState = Application.UseWaitCursor;
				Application.UseWaitCursor = true;
			}

			return this;
		}

		/// <summary>
		/// Dispose is implemented explicitly, so it runs through a using block or a cast to
		/// IDisposable.
		/// </summary>
		void IDisposable.Dispose()
		{
			Cursor.Current = m_previousCursorState;

			if (m_useApplicationCursor)
			{
				Application.UseWaitCursor = m_applicationPreviousWaitCursorState;
			}
		}
	}
}
