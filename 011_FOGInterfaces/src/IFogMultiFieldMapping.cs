/*
 * Maps one target field to several source fields between two tables and returns the source indices
 * for a target index.
 */
namespace FOG.Interfaces
{
    using ESRI.ArcGIS.Geodatabase;

    public interface IFogMultiFieldMapping
    {
        ITable Source { get; set; }
        ITable Target { get; set; }
        void Map(string targetFieldName, params string[] sourceFieldNames);
        int[] GetSourceIndices(int targetIndex);
    }
}
