/*
 * A network path held as a list of manholes and a list of pipes.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogNetworkPath
    {
        IList<IFogNetworkPathManhole> Manholes { get; }

        IList<IFogNetworkPathPipe> Pipes { get; }
    }
}
