using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// The structures (weirs, pumps, throttles, ...) that sit on a manhole or pipe of a network path.
    /// </summary>
    public interface IFogNetworkPathStructureArray : IList<IFogNetworkPathStructure>
    {
    }
}
