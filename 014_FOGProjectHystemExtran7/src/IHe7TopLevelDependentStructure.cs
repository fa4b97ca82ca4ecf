/*
 * Declares a structure bounded by required from and to top level values.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7TopLevelDependentStructure
    {
        Double FromTopLevel { get; set; }
        Double ToTopLevel { get; set; }
    }
}
