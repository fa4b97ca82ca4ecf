/*
 * Works out, for one target field index, which source field feeds it and what value to write. The
 * field mapping supplies the source index and an optional converter. The matcher reads the raw
 * value, with blobs going through a separate reader. It copies the geometry when both fields are
 * geometry, then applies the converter. The outcome is reported through one reused
 * SourceValueMatch.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Utilities.Mapping;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.Core.Copying
{
    public class MappedRowValueMatcher : IMappedRowValueMatcher
    {
        private readonly IFogConvertableFieldMappingProvider2 m_fieldMapping;
        
        /// <summary>
        /// The same instance is returned by every call, so a caller must read a match before the
        /// next MatchForTarget call overwrites it.
        /// </summary>
        private readonly SourceValueMatch m_match = new SourceValueMatch();

        public MappedRowValueMatcher(IFogConvertableFieldMappingProvider2 fieldMapping)
        {
            if (fieldMapping == null)
            {
                throw new ArgumentNullException("fieldMapping");
            }
            
            m_fieldMapping = fieldMapping;
        }

        public MappedRowValueMatcher(IFogConvertableFieldMappingProvider fieldMapping)
        {
            if (fieldMapping == null)
            {
                throw new ArgumentNullException("fieldMapping");
            }

            m_fieldMapping = new FogConvertableFieldMappingProviderAdapter2(fieldMapping);
        }

        public ISourceValueMatch MatchForTarget(IRowBuffer row, int targetIndex)
        {
            // Reset first so a target with no source carries no stale value from the previous
            // field. SourceFieldName keeps its last value when there is no match.
            m_match.IsMatch = false;
            m_match.IsShapeToShape = false;
            m_match.Match = null;
            ITable source = m_fieldMapping.Source;
            int sourceIndex = m_fieldMapping.GetSourceIndex(targetIndex, row);            

            // A negative index means the target field has no mapped source, so the match returns
            // with IsMatch false.
            if (sourceIndex < 0)
            {
                return m_match;
            }

            m_match.IsMatch = true;
            IField sourceField = source.Fields.get_Field(sourceIndex);
            m_match.SourceFieldName = sourceField.Name;
            object rowValue = GetRowValue(row, sourceIndex);
            // Example: a source geometry field mapped to a target geometry field sets this true.
            // Geometry mapped to a text field does not.
            m_match.IsShapeToShape = sourceField.Type == esriFieldType.esriFieldTypeGeometry
                                     && m_fieldMapping.Target.Fields.get_Field(targetIndex).Type == esriFieldType.esriFieldTypeGeometry;

            if (m_match.IsShapeToShape)
            {
                // The copier projects shape-to-shape values later, so the projection works on this
                // copy rather than on the source row's own shape.
                rowValue = GeometryUtils.CreateCopy(rowValue as IGeometry);
            }

            // The converter runs after the geometry copy, so it receives the copied shape.
            IFogValueConverter converter = m_fieldMapping.GetTargetConverter(targetIndex);

            if (converter != null)
            {
                rowValue = converter.Convert(rowValue);
            }

            m_match.Match = rowValue;
            return m_match;
        }

        private object GetRowValue(IRowBuffer rowBuffer, int fieldIndex)
        {
            if (rowBuffer.Fields.get_Field(fieldIndex).Type == esriFieldType.esriFieldTypeBlob)
            {
                return GdbUtils.GetRowBlobValue(rowBuffer, fieldIndex);
            }

            return GdbUtils.GetRowValue(rowBuffer, fieldIndex);
        }
    }
}
