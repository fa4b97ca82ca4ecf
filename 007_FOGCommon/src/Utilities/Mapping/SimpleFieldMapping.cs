using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Mapping
{
    /// <summary>
    /// Field map from Source to Target: each mapped target field index has one source field
    /// index. Mapping a target field again replaces its source.
    /// </summary>
    public class SimpleFieldMapping : IFogFieldMapping
    {
        private readonly Dictionary<int, int> m_sourceIndicesByTargetIndices = new Dictionary<int, int>();

        public ITable Source { get; set; }

        public ITable Target { get; set; }

        /// <summary>
        /// Maps by names; a name missing on either side throws the matching mapping exception.
        /// </summary>
        public void Map(string targetFieldName, string sourceFieldName)
        {
            int targetIndex = Target.FindField(targetFieldName);
            if (targetIndex < 0)
            {
                throw new FogTargetFieldMappingException(
                    string.Format("Target field '{0}' is not found", targetFieldName)) { MissingFieldName = targetFieldName };
            }
            int sourceIndex = Source.FindField(sourceFieldName);
            if (sourceIndex < 0)
            {
                throw new FogSourceFieldMappingException(
                    string.Format("Source field '{0}' is not found", sourceFieldName)) { MissingFieldName = sourceFieldName };
            }
            MapIndices(targetIndex, sourceIndex);
        }

        /// <summary>
        /// Maps by names when both fields exist; otherwise does nothing.
        /// </summary>
        public void TryMap(string targetFieldName, string sourceFieldName)
        {
            int targetIndex = Target.FindField(targetFieldName);
            int sourceIndex = Source.FindField(sourceFieldName);
            if (targetIndex >= 0 && sourceIndex >= 0)
            {
                MapIndices(targetIndex, sourceIndex);
            }
        }

        public void MapIndices(int targetFieldIndex, int sourceFieldIndex)
        {
            if (targetFieldIndex < 0)
            {
                throw new ArgumentOutOfRangeException("targetFieldIndex");
            }
            if (sourceFieldIndex < 0)
            {
                throw new ArgumentOutOfRangeException("sourceFieldIndex");
            }
            m_sourceIndicesByTargetIndices[targetFieldIndex] = sourceFieldIndex;
        }

        public IEnumerable<int> MappedTargetIndices
        {
            get { return m_sourceIndicesByTargetIndices.Keys.ToList(); }
        }

        public IEnumerable<int> GetMappedSourceIndices()
        {
            return m_sourceIndicesByTargetIndices.Values.Distinct().ToList();
        }

        /// <summary>
        /// The source index mapped to the target index; -1 when the target field is not mapped.
        /// </summary>
        public int GetSourceIndex(int targetIndex)
        {
            int sourceIndex;
            return m_sourceIndicesByTargetIndices.TryGetValue(targetIndex, out sourceIndex) ? sourceIndex : -1;
        }
    }
}
