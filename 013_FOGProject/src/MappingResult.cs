using System;

namespace FOG.Project
{
    /// <summary>
    /// Flag values, so several results can be combined; a mapping can be both incomplete and have
    /// an incompatible coordinate system.
    /// </summary>
    [Flags]
    public enum MappingResult
    {
        NoErrors = 1, //Successful case
        NotFullMapping = 2, //Possibly a user mistake - the file has a mapping to a project, but is incomplete
        NotCompatibleCoordinateSystemExists = 4 //The file has a mapping to the project, but has an incompatible cs
    }
}
