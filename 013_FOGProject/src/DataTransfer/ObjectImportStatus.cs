/*
 * A flag set for import outcomes. Unchanged equals None, so zero means no change.
 */
using System;

namespace FOG.Project.DataTransfer
{
    [Flags]
    public enum ObjectImportStatus
    {
        None = 0,
        Unchanged = None,
        New = 0x1,
        Updated = 0x2,
        UpdatedGeometry = 0x4
    }
}
