/*
 * Turns manhole, pipe and structure features into network path entries, and copies existing
 * entries. It updates system integrity across a path's manhole and pipe lists. IFogNetwork takes
 * it when collecting or restoring paths.
 */
using ESRI.ArcGIS.Geodatabase;

using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogNetworkPathConverter
    {
        IFogNetworkPathPipe CreatePipeEntry(IFeature pipeFeature);

        IFogNetworkPathManhole CreateManholeEntry(IFeature manholeFeature);

        IFogNetworkPathManhole CreateManholeEntryCopy(IFogNetworkPathManhole manholeEntry);

        IFogNetworkPathPipe CreatePipeEntryCopy(IFogNetworkPathPipe pipeEntry);

        IFogNetworkPathStructure CreateStructureEntry(IFeature structureFeature, IFogElement structureElement);

        IFogNetworkPathStructure CreateStructureEntryCopy(IFogNetworkPathStructure structureEntry);

        void UpdateSystemIntegrity(IList<IFogNetworkPathManhole> manholes, IList<IFogNetworkPathPipe> pipes);
    }
}
