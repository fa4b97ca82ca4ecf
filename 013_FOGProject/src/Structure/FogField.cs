/*
 * Represents one field of a database element together with the relationships it takes part in. A
 * field can be the destination of one relationship, which is held in Origin, and the origin of
 * many, which are grouped by destination element name in m_destinations. Origin is built in the
 * constructor when the field description declares one. The others arrive later through
 * NotifyRelashionshipParticipation, which FogFields calls while linking fields across elements.
 * IsSecondaryIndexField turns true once at least one outgoing relationship has been registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.Structure.Descriptions;

namespace FOG.Project.Structure
{
    [System.Diagnostics.DebuggerDisplay("Internal = {InternalName} ESRI = {ESRIName} Index = {ESRIIndex}")]
    internal sealed class FogField : FogDbSetField, IFogField
    {
        public IFogRelationship Origin { get; private set; }

        /// <summary>
        /// Keyed by the internal name of the destination element; each list holds the relationships
        /// in which this field is the origin, in the order they were notified.
        /// </summary>
        private readonly Dictionary<string, IList<IFogRelationship>> m_destinations = new Dictionary<string, IList<IFogRelationship>>();

        public FogField(IDatabaseStructureFieldDefinition fieldDescription, IFogFields fields) : base(fieldDescription, fields)
        {
            // The cast assumes the description is a FieldDescription; any other implementation
            // throws InvalidCastException here.
            var fieldDescr = (FieldDescription) fieldDescription;
            IsRequired = fieldDescr.IsRequired;
            IsInvisible = fieldDescr.IsInvisible;
            DecimalPlaces = fieldDescr.DecimalPlaces;
            if (fieldDescr.Origin != null)
                SetupRelationshipBasedField(fieldDescr.Origin, fields);
        }

        private void SetupRelationshipBasedField(RelationshipDescription relationshipDescription, IFogFields fields)
        {
            // A description that omits its destination is taken to point at this field itself, so
            // the element and field names are filled in before the completeness check; the
            // description object is changed in place.
            if (relationshipDescription.IsMissingDestinationInformation())
            {
                relationshipDescription.DestinationElement = Fields.Element.InternalName;
                relationshipDescription.DestinationField = InternalName;
            }

            if (!relationshipDescription.CanBeUsedForRelationshipCreation())
                throw new ArgumentException("Relationship is not completely defined", "relationshipDescription");

            Origin = new FogRelationship(fields.Element.DbContext, relationshipDescription);
        }

        public IEnumerable<string> DestinationElementNames
        {
            get
            {
                return m_destinations == null
                    ? Enumerable.Empty<string>()
                    : m_destinations.Keys;
            }
        }

        public IEnumerable<IFogRelationship> GetRelationshipsToDestinationElement(string destinationElementName)
        {
            IList<IFogRelationship> relationshipsForElement;
            m_destinations.TryGetValue(destinationElementName, out relationshipsForElement);
            return relationshipsForElement ?? Enumerable.Empty<IFogRelationship>();
        }

        public bool IsSecondaryIndexField
        {
            get { return m_destinations != null && m_destinations.Count != 0; }
        }

        public IEnumerable<IFogRelationship> DestinationRelationships
        {
            get
            {
                return m_destinations == null
                    ? Enumerable.Empty<IFogRelationship>()
                    : m_destinations.Values.SelectMany(list => list);
            }
        }

        /// <summary>
        /// When origin and destination are the same element, the first branch wins, so a self
        /// relationship is filed as outgoing and does not set Origin. A relationship whose origin
        /// and destination are both other elements throws. Only element names are compared here,
        /// not field names.
        /// </summary>
        public void NotifyRelashionshipParticipation(IFogRelationship relationship)
        {
            if (relationship.OriginElementName == Fields.Element.InternalName)
            {
                var destinationElementName = relationship.DestinationElementName;

                IList<IFogRelationship> relationshipsToDestinationElement;
                if (!m_destinations.TryGetValue(destinationElementName, out relationshipsToDestinationElement))
                    m_destinations[destinationElementName] = relationshipsToDestinationElement = new List<IFogRelationship>();

                relationshipsToDestinationElement.Add(relationship);
            }
            else if (relationship.DestinationElementName == Fields.Element.InternalName)
            {
                Origin = relationship;
            }
            else
            {
                throw new ArgumentOutOfRangeException("relationship");
            }
        }

        public bool IsRequired { get; private set; }
        public bool IsInvisible { get; private set; }

        public short DecimalPlaces { get; }
    }
}
