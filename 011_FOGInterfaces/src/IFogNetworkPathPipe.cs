/*
 * Declares a pipe in a network path: from and to manhole ids, direction flag, orientation
 * inversion and attached structures.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogNetworkPathPipe : INetworkIdentifiableEx
    {
        string FromManholeID { get; set; }
        string ToManholeID { get; set; }

        void InvertOrientation();

        bool IsPipeDigitizedAgainstLogicalDirection { get; set; }

        IFogNetworkPathStructureArray Structures { get; }
    }
}
