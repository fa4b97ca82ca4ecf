/*
 * Declares a named, renamable rain gauge parameter with a station and a remark. Its X, Y and Z
 * coordinates are nullable, so any of them may be unset.
 */
using FOG.Interfaces;
using System;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7Raingauge : IFogParameter, IFogParameterBuffer, IDistinguishable, IRenamable
    {
        String Name { get; set; }
        
        String Remark { get; set; }
        
        String Station { get; set; }

        double? X { get; set; }

        double? Y { get; set; }
        
        double? Z { get; set; }
    }
}
