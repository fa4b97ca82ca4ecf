/*
 * Describes an imported external result by GUID, import date, file path and a make-current flag.
 */
using System;

namespace FOG.Interfaces
{
    public interface IFogExternalResultName
    {
        string GUID { get; set; }
        DateTime ImportDate { get; set; }
        bool MakeCurrent { get; set; }
        string FilePath { get; set; }
    }
}
