/*
 * Declares a named, renamable rule parameter with a comment and text content. Priority and Active
 * are nullable, so either may be left unset.
 */
using FOG.Interfaces;
using System;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7Rule : IFogParameter, IFogParameterBuffer, IDistinguishable, IRenamable
    {
        String Comment { get; set; }

        String Content { get; set; }

        String Name { get; set; }

        int? Priority { get; set; }

        bool? Active { get; set; }
    }
}
