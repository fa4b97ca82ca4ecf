/*
 * Extends IFogFieldMappingProvider with pairing of target and source fields by name or index. It
 * also lists the mapped target indices and the source indices they use.
 */
namespace FOG.Interfaces
{
    using System.Collections.Generic;

    using ESRI.ArcGIS.Geodatabase;

	public interface IFogFieldMapping : IFogFieldMappingProvider
    {
        void Map(string targetFieldName, string sourceFieldName);
        void MapIndices(int targetFieldIndex, int sourceFieldIndex);
        void TryMap(string targetFieldName, string sourceFieldName);
        IEnumerable<int> MappedTargetIndices { get; }
        IEnumerable<int> GetMappedSourceIndices();
    }
}
