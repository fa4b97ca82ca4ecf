// Stands in for the maker's library Evdania.Gui.Controls (class WaitCursorHelper).
using System;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>Shows the wait cursor until disposed, then the cursor shown before.</summary>
    public sealed class WaitCursorHelper : IDisposable
    {
        private readonly Cursor _previous;

        public WaitCursorHelper()
        {
            _previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = _previous;
        }
    }
}
