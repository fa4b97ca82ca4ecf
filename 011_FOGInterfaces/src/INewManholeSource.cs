/*
 * Pairs a manhole to be created with an existing manhole reference used as prototype.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface INewManholeSource
    {
        IManholeToCreate ManholeToCreate { get; set; }

        IExistingManholeReference ManholePrototype { get; set; }
    }
}
