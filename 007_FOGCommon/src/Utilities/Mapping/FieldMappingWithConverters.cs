/*
 * Extends the simple field mapping with a converter lookup per target field. A converter is
 * registered by target field name, which is resolved once to the target table's field index, and
 * is later fetched by that index; null means that field has no converter.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Mapping
{
    public class FieldMappingWithConverters : SimpleFieldMapping, IFieldMappingWithConverters
    {
        private readonly Dictionary<int, IFogValueConverter> m_convertersByTargetIndices = 
            new Dictionary<int, IFogValueConverter>();

        public void MapConverterToTarget(string targetFieldName, IFogValueConverter converter)
        {
            int fieldIndex = Target.FindField(targetFieldName);

            if (fieldIndex < 0)
                throw new InvalidOperationException("Target field is not found in correspondent class");

            // Target must already be set, since the index comes from it. Registering again for the
            // same field replaces the earlier converter.
            m_convertersByTargetIndices[fieldIndex] = converter;
        }

        public IFogValueConverter GetTargetConverter(int targetIndex)
        {
            IFogValueConverter converter;
            return m_convertersByTargetIndices.TryGetValue(targetIndex, out converter) ? converter : null;
        }
    }
}
