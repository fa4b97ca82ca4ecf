using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Utilities.Mapping;
using FOG.Interfaces;

namespace FOG.Common.Utilities
{
    /// <summary>
    /// Copies field values from rows of one table into rows or buffers of another, after a field
    /// mapping; converters of the mapping are applied to the values.
    /// </summary>
    public class RowValueCopier
    {
        private IFogFieldMappingProvider m_mapping;
        private int[] m_targetIndices = new int[0];

        /// <summary>
        /// Maps the editable fields of the target to the source fields of the same name.
        /// </summary>
        public void InitializeMappingByName(ITable source, ITable target)
        {
            var mapping = new FogFieldMappingFactory().CreateSimpleMapper(source, target).UsingSimpleFieldNameMapping().Value;
            InitializeMappingFromExisting(mapping);
        }

        public void InitializeMappingFromExisting(IFogFieldMapping mapping)
        {
            if (mapping == null)
            {
                throw new ArgumentNullException(nameof(mapping));
            }
            m_mapping = mapping;
            m_targetIndices = new System.Collections.Generic.List<int>(mapping.MappedTargetIndices).ToArray();
        }

        /// <summary>
        /// Writes the mapped values of the source row into the target (not stored).
        /// </summary>
        public void CopyValues(IRow source, IRowBuffer target)
        {
            if (m_mapping == null)
            {
                throw new InvalidOperationException("The field mapping has not been initialized.");
            }
            var converters = m_mapping as IFogConvertableFieldMappingProvider;
            foreach (int targetIndex in m_targetIndices)
            {
                int sourceIndex = m_mapping.GetSourceIndex(targetIndex);
                if (sourceIndex < 0)
                {
                    continue;
                }
                object value = source.get_Value(sourceIndex);
                var converter = converters == null ? null : converters.GetTargetConverter(targetIndex);
                if (converter != null)
                {
                    value = converter.Convert(value);
                }
                target.set_Value(targetIndex, value ?? DBNull.Value);
            }
        }

        /// <summary>
        /// A new buffer of the target table filled with the mapped values of the source row.
        /// </summary>
        public IRowBuffer CopyValuesToNewBuffer(IRow source)
        {
            if (m_mapping == null)
            {
                throw new InvalidOperationException("The field mapping has not been initialized.");
            }
            IRowBuffer buffer = m_mapping.Target.CreateRowBuffer();
            CopyValues(source, buffer);
            return buffer;
        }
    }
}
