/*
 * Builds a StructureDescription from a live structure context, converting each element, its fields
 * and each field's relationships. Relationships are attached only to fields, as Origin and
 * destination relationships; the structure-level Relationships collection stays empty. The result
 * is not initialized here, so ID-name lists are built only when a caller runs Initialize.
 */
using FOG.Interfaces;

namespace FOG.Project.Structure.Descriptions
{
    public class StructureToStructureDescriptionConverter
    {
        public StructureDescription ToDescription(IFogDbContext structure)
        {
            StructureDescription description = new StructureDescription();

            foreach (IFogElement element in structure.Elements)
            {
                description.Elements.Add(ToDescription(element));
            }

            return description;
        }

        private ElementDescription ToDescription(IFogElement element)
        {
            ElementDescription description = new ElementDescription
            {
                ClassType = element.ClassType,
                DatabaseName = element.DBName,
                InternalName = element.InternalName,
                IsAllowGroupEditing = element.IsAllowGroupEditing,
                UiName = element.DisplayName,
                Prefix = element.Prefix,
                GeometryType = element.GeometryType,
            };

            TransferDescription(element.Fields, description.Fields);

            return description;
        }

        private void TransferDescription(IFogFields fields, FieldsDescription fieldsDesc)
        {
            // Only the single ID name is copied and MultipleIdFieldInternalNames stays unset, so
            // after Initialize IdFieldInternalNames holds just this name, or nothing when it is
            // empty.
            fieldsDesc.FaceIdFieldInternalName = fields.FaceIDFieldName;
            fieldsDesc.IdFieldInternalName = fields.IDFieldName;

            foreach (IFogField field in fields)
            {
                fieldsDesc.Fields.Add(ToDescription(field));
            }
        }

        private FieldDescription ToDescription(IFogField field)
        {
            // A field without an Origin relationship gets a null Origin, since the relationship
            // conversion returns null for null input.
            FieldDescription description = new FieldDescription
            {
                InternalName = field.InternalName,
                DatabaseName = field.ESRIName,
                IsInvisible = field.IsInvisible,
                IsRequired = field.IsRequired,
                StructureFieldType = field.StructureFieldType,
                Origin = ToDescription(field.Origin)
            };

            // Each conversion creates a new RelationshipDescription, so no description object is
            // shared between fields.
            foreach (var relationship in field.DestinationRelationships)
            {
                description.AddDestinationRelationship(ToDescription(relationship));
            }

            return description;
        }

        private RelationshipDescription ToDescription(IFogRelationship relationship)
        {
            if (relationship == null)
            {
                return null;
            }

            // OnOriginDeletedAction is not read from the relationship, so each converted
            // description keeps the default RemoveDestination.
            RelationshipDescription description = new RelationshipDescription
            {
                DestinationElement = relationship.DestinationElementName,
                DestinationField = relationship.DestinationFieldName,
                OriginElement = relationship.OriginElementName,
                OriginField = relationship.OriginFieldName,
                OriginFilteringField = relationship.OriginFilteringFieldName
            };

            // A null filtering value leaves OriginFilteringValues null; an array such as new[] {
            // 1, 2 } gives entries 1 and 2, while a single value such as 5 gives one entry, making
            // ContainsOnlyOneEntry true.
            if (relationship.OriginFilteringValue != null)
            {
                description.OriginFilteringValues = new System.Collections.Generic.List<object>();
                // A string is also IEnumerable, so a string value is kept whole rather than split
                // into its chars here.
                if (relationship.OriginFilteringValue is System.Collections.IEnumerable
                    && !(relationship.OriginFilteringValue is string))
                {
                    foreach (var v in (System.Collections.IEnumerable)relationship.OriginFilteringValue)
                    {
                        description.OriginFilteringValues.Add(v);
                    }
                }
                else
                {
                    description.OriginFilteringValues.Add(relationship.OriginFilteringValue);
                }
                
            }

            return description;
        }
    }
}
