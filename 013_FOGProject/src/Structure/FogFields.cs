/*
 * Builds the field set of one element, then wires relationships between its fields and the fields
 * of other elements in the same context. For every field, the constructor first registers the
 * field's own Origin on the origin field it points to. It then registers on the field every
 * relationship from any element in the context whose Origin names it. Both steps skip a
 * relationship when the primary field already holds one to the same destination element and field,
 * so repeated setup adds no duplicates.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.Structure.Descriptions;

namespace FOG.Project.Structure
{
    [DebuggerStepThrough, DebuggerDisplay("Count: {m_fields.Count}")]
    internal sealed class FogFields : FogDbSetFieldsBase<IFogField>, IFogFields
    {
        public FogFields(IFogDataLayerSet element, IDatabaseStructureFieldSetDefinition fieldsDescription)
            : base(element, fieldsDescription)
        {
            var structureDescription = (FieldsDescription) fieldsDescription;
            FaceIDFieldName = structureDescription.FaceIdFieldInternalName;

            foreach (IFogField field in this)
            {
                // The object casts force a reference comparison with null, bypassing any
                // overloaded equality operator.
                if ((object) field.Origin != null && (object) field.Origin.OriginField != null) //  Is defined for a previously created element (and not for self reference)...
                    UpdateDirectRelationships(element, field);
                UpdateReverseRelationships(element, field);
            }
        }

        protected override IFogField CreateField(IDatabaseStructureFieldDefinition fieldDescription)
        {
            return new FogField(fieldDescription, this);
        }

        private static void UpdateDirectRelationships(IFogDataLayerSet element, IFogField secondaryIndexField)
        {
            var primaryField = secondaryIndexField.Origin.OriginField;
            if (primaryField.GetRelationshipsToDestinationElement(element.InternalName).All(r => r.DestinationFieldName != secondaryIndexField.InternalName))
                primaryField.NotifyRelashionshipParticipation(secondaryIndexField.Origin.Clone());
        }

        private static void UpdateReverseRelationships(IFogDataLayerSet primaryElement, IFogField primaryField)
        {
            foreach (var element in primaryElement.DbContext.Elements)
                foreach (IFogField destinationField in element.Fields)
                    if ((object) destinationField.Origin != null
                        && destinationField.Origin.OriginElementName == primaryElement.InternalName
                        && destinationField.Origin.OriginFieldName == primaryField.InternalName
                        && primaryField.GetRelationshipsToDestinationElement(element.InternalName).All(r => r.DestinationFieldName != destinationField.InternalName))
                        primaryField.NotifyRelashionshipParticipation(destinationField.Origin.Clone());
        }
    }
}
