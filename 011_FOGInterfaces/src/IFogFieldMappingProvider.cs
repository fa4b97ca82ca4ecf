/*
 * Pairs a source table with a target table and maps target field indices to source indices.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogFieldMappingProvider
    {
        ITable Source { get; }
        ITable Target { get; }

        int GetSourceIndex(int targetIndex);
    }
}
