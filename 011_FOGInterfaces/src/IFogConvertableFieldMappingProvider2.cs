/*
 * Resolves the source field index for a target index, given a source row.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogConvertableFieldMappingProvider2 : IFogConvertableFieldMappingProvider
    {
        int GetSourceIndex(int targetIndex, IRowBuffer sourceRow);
    }
}
