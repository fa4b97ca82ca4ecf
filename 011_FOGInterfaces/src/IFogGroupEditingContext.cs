/*
 * Enumerates per-element group-editing sessions, looks one up by group name, and saves them.
 */
using System.Collections;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogGroupEditingContext : IEnumerable<IFogElementGroupEditing>
    {
        IFogElementGroupEditing GetObjectGroup(string groupName);

        void Save();
    }
}
