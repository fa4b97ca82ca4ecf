/*
 * Named groups of runoff source area types, plus the element names of connectable areas.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogConnectableAreaTypesCollection : IFogNamedGroupsContainer<IFogRunoffSourceAreaType>
    {
        IEnumerable<string> ConnectableAreaElementNames { get; }
    }
}
