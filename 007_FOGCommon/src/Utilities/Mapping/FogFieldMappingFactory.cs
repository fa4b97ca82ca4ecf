/*
 * Builds field mappings between two tables and wraps each one in a fluent context whose methods
 * fill the mapping from the target's field list. A caller creates either a simple mapping or one
 * that supports converters, with source and target set. It then chains one of the Using methods
 * and reads Value.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Mapping
{
    public class FogFieldMappingFactory
    {
        public ConstructionContext<IFogFieldMapping> CreateSimpleMapper(ITable source, ITable target)
        {
            return new ConstructionContext<IFogFieldMapping>(
                new SimpleFieldMapping {Source = source, Target = target});
        }

        public ConstructionContext<IFieldMappingWithConverters> CreateMapperSupportingConverters(ITable source, ITable target)
        {
            return new ConstructionContext<IFieldMappingWithConverters>(
                new FieldMappingWithConverters { Source = source, Target = target });
        }

        /// <summary>
        /// The context is generic over the mapping type, so chained calls keep returning the
        /// specific mapping, such as the one that supports converters.
        /// </summary>
        public class ConstructionContext<T> where T : class, IFogFieldMapping
        {
            public ConstructionContext(T value)
            {
                Value = value;
            }
            
            public T Value { get; private set; }

            public ConstructionContext<T> UsingSimpleFieldNameMapping()
            {
                var fields = Value.Target.Fields;

                for (int i = 0, total = fields.FieldCount; i < total; ++i)
                {
                    var field = fields.get_Field(i);
                    // Skips the object ID field and fields that are not editable. Each remaining
                    // target field is paired through TryMap with the source field of the same
                    // name.
                    if (field.Type != esriFieldType.esriFieldTypeOID && field.Editable)
                        Value.TryMap(field.Name, field.Name);
                }

                return this;
            }

            public ConstructionContext<T> UsingSelfMapping()
            {
                var fields = Value.Target.Fields;

                for (int targetIndex = 0, total = fields.FieldCount; targetIndex < total; ++targetIndex)
                {
                    var field = fields.get_Field(targetIndex);

                    // Unlike name mapping, this also skips geometry fields. Each kept field is
                    // mapped to the same index on both sides, which relies on source and target
                    // having the same field order.
                    if (field.Type != esriFieldType.esriFieldTypeOID && field.Type != esriFieldType.esriFieldTypeGeometry && field.Editable)
                        Value.MapIndices(targetIndex, targetIndex);
                }

                return this;
            }
        }
    }
}
