/*
 * Declares a named, renamable street parameter that carries an abbreviation and a comment.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7Street : IFogParameter, IFogParameterBuffer, IDistinguishable, IRenamable
    {
        String Abbreviation { get; set; }

        String Comment { get; set; }

        String Name { get; set; }
    }
}
