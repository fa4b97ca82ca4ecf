/*
 * Paste request: clipboard lines, and either insert at StartPosition or replace StartPosition
 * through EndPosition.
 */
using System;

namespace FOG.Project.GUI.DataGrid
{
    public class PasteToGridEventArgs : EventArgs
    {
        public string[] Rows { get; set; }
        public bool IsReplace { get; set; }
        public int StartPosition { get; set; }
        public int EndPosition { get; set; }
    }
}
