/*
 * Gathers parent features with Add, then moves their connection points in one go with Apply.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IBatchConnectionPointGeometrySynchronizer
    {
        void Add(IFeature parentFeature);

        void Apply();
    }
}
