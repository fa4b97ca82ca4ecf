/*
 * Carries the old and new name of a renamed dataset item; both are set only in the constructor.
 */
using System;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class RenameDatasetItemEventArgs : EventArgs
    {
        public RenameDatasetItemEventArgs(string oldName, string newName)
        {
            OldName = oldName;
            NewName = newName;
        }

        public string OldName { get; }

        public string NewName { get; }
    }
}
