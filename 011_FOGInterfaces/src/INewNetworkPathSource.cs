/*
 * Describes a new network path as lists of manholes and pipe polylines, plus one prototype
 * manhole.
 */
using ESRI.ArcGIS.Geometry;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface INewNetworkPathSource
    {
        IList<IManholeToCreate> Manholes { get; set; }

        IList<IPolyline> PipeGeometries { get; set; }

        IExistingManholeReference ManholePrototype { get; set; }
    }
}
