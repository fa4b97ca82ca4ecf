/*
 * Event data for a rename with the old and new names; unlike ItemRenameEventArgs it checks neither
 * for null.
 */
using System;

namespace FOG.Interfaces
{
    public class RenameDatasetItemEventArgs : EventArgs
    {
        public RenameDatasetItemEventArgs(string oldName, string newName)
        {
            this.OldName = oldName;
            this.NewName = newName;
        }

        public string OldName { get; }
        public string NewName { get; }
    }
}
