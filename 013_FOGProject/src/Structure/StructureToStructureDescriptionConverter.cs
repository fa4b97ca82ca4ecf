/*
 * Builds a serializable StructureDescription from a live IFogStructure. It walks the elements,
 * then their fields, then each field's origin and destination relationships, copying values into
 * new description objects. The source structure is only read. The result has no relationship index
 * until Initialize is called on it, and that call also replaces destination names with those of
 * the owning element and field.
 */
namespace FOG.Project.Structure
{
    using System.Collections;
    using System.Collections.Generic;
    using global::FOG.Interfaces;

    public class StructureToStructureDescriptionConverter
    {
        public StructureDescription ToDescription(IFogStructure structure)
        {
            StructureDescription result = new StructureDescription();
            foreach (IFogElement element in structure.Elements)
            {
                result.Elements.Add(ToDescription(element));
            }
            return result;
        }

        /// <summary>
        /// The cast to FogElement is needed to read IsSiteLayerEmbedded, so every element must be
        /// that concrete type; any other IFogElement implementation makes the cast throw.
        /// </summary>
        private ElementDescription ToDescription(IFogElement element)
        {
            ElementDescription result = new ElementDescription()
            {
                ClassType = element.ClassType,
                DatabaseName = element.DBName,
                InternalName = element.FOGName,
                IsAllowGroupEditing = element.IsAllowGroupEditing,
                IsSiteLayerEmbedded = ((FogElement)element).IsSiteLayerEmbedded,
                LayerName = element.LayerName,
                Prefix = element.Prefix,
                GeometryType = element.GeometryType
            };
            TransferDescription(element.Fields, result.Fields);
            return result;
        }

        /// <summary>
        /// Only the names of the face-id and id fields are copied. The fields themselves come
        /// through the enumeration of the collection.
        /// </summary>
        private void TransferDescription(IFogFields fields, FieldsDescription fieldsDesc)
        {
            fieldsDesc.FaceIdFieldInternalName = fields.FaceIDFieldName;
            fieldsDesc.IdFieldInternalName = fields.IDFieldName;

            foreach (IFogField field in fields)
            {
                fieldsDesc.Fields.Add(ToDescription(field));
            }
        }

        /// <summary>
        /// A field with no Origin keeps Origin null. Destinations is treated as a keyed collection
        /// of lists: the keys are ignored, and every relationship in every list is passed to
        /// AddDestinationRelationship in turn.
        /// </summary>
        private FieldDescription ToDescription(IFogField field)
        {
            FieldDescription result = new FieldDescription()
            {
                InternalName = field.FOGName,
                DatabaseName = field.ESRIName,
                IsInvisible = field.IsInvisible,
                IsRequired = field.IsRequired,
                StructureFieldType = field.StructureFieldType,
                Origin = ToDescription(field.Origin)
            };

            foreach (IList<IFogRelationship> destinationRelationships in field.Destinations.Values)
            {
                foreach (IFogRelationship destinationRelationship in destinationRelationships)
                {
                    result.AddDestinationRelationship(ToDescription(destinationRelationship));
                }
            }

            return result;
        }

        /// <summary>
        /// Returning null for a null relationship is what lets a field without an origin keep
        /// Origin null.
        /// </summary>
        private RelationshipDescription ToDescription(IFogRelationship relationship)
        {
            if (relationship == null)
            {
                return null;
            }
            RelationshipDescription result = new RelationshipDescription()
            {
                DestinationElement = relationship.DestinationElementName,
                DestinationField = relationship.DestinationFieldName,
                DestinationSearchField = relationship.DestinationSearchFieldName,
                IsOriginPermanent = relationship.OriginPermanent,
                OriginElement = relationship.OriginElementName,
                OriginField = relationship.OriginFieldName,
                OriginFilteringField = relationship.OriginFilteringFieldName,
                OriginSearchField = relationship.OriginSearchFieldName
            };
            // With no filtering value, OriginFilteringValues stays null and ContainsOnlyOneEntry
            // is false. A non-string collection is flattened, so an int array {3, 5} gives two
            // entries and ContainsOnlyOneEntry false. A single value such as 3 or "road" gives one
            // entry and true.
            if (relationship.OriginFilteringValue != null)
            {
                result.OriginFilteringValues = new List<object>();
                // A string is IEnumerable, but it is kept whole as a single value.
                if (relationship.OriginFilteringValue is IEnumerable && !(relationship.OriginFilteringValue is string))
                {
                    foreach (object obj in (IEnumerable)relationship.OriginFilteringValue)
                    {
                        result.OriginFilteringValues.Add(obj);
                    }
                }
                else
                {
                    result.OriginFilteringValues.Add(relationship.OriginFilteringValue);
                }
            }
            return result;
        }
    }
}
