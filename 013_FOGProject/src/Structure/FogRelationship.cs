/*
 * Describes one link from a field of an origin element to a field of a destination element. Names
 * and the deletion strategy are copied from the description once. The element and field
 * properties, by contrast, look those names up in the context on every read, so they follow the
 * context's current contents and give null when the named element is absent.
 */
using FOG.Interfaces;
using FOG.Project.Structure.Descriptions;

namespace FOG.Project.Structure
{
    internal sealed class FogRelationship : IFogRelationship
    {
        private readonly IFogDbContext m_structure;
        private readonly RelationshipDescription m_relationshipDescription;

        /// <summary>
        /// The copy is rebuilt from the stored description, so a changed OnOriginDeletedAction is
        /// not carried over and starts again from the description's value.
        /// </summary>
        public IFogRelationship Clone()
        {
            return new FogRelationship(m_structure, m_relationshipDescription);
        }

        public string OriginElementName { get; private set; }

        public string OriginFieldName { get; private set; }
        public string OriginFilteringFieldName { get; private set; }
        public object OriginFilteringValue { get; private set; }

        public string DestinationElementName { get; private set; }

        public string DestinationFieldName { get; private set; }

        public RelationshipSynchronizationStrategy OnOriginDeletedAction { get; set; }

        public IFogDataLayerSet OriginElement
        {
            get { return m_structure[OriginElementName]; }
        }

        public IFogField OriginField
        {
            // The ?. operator stops at a missing element; the field lookup runs only when the
            // element exists.
            get { return (IFogField)m_structure[OriginElementName]?.Fields[OriginFieldName]; }
        }

        public IFogField OriginFilteringField
        {
            get { return (IFogField) m_structure[OriginElementName]?.Fields[OriginFilteringFieldName]; }
        }

        public IFogDataLayerSet DestinationElement
        {
            get { return m_structure[DestinationElementName]; }
        }

        public IFogField DestinationField
        {
            get { return (IFogField)m_structure[DestinationElementName]?.Fields[DestinationFieldName]; }
        }

        public FogRelationship(IFogDbContext structure, RelationshipDescription relationshipDescription)
        {
            m_structure = structure;
            m_relationshipDescription = relationshipDescription;

            OriginElementName = m_relationshipDescription.OriginElement;
            DestinationElementName = m_relationshipDescription.DestinationElement;

            OriginFieldName = m_relationshipDescription.OriginField;
            DestinationFieldName = m_relationshipDescription.DestinationField;
            OriginFilteringFieldName = m_relationshipDescription.OriginFilteringField;
            // With a single filtering entry, the value is that entry itself; otherwise the whole
            // collection is stored, so consumers must handle both shapes.
            OriginFilteringValue = m_relationshipDescription.ContainsOnlyOneEntry
                ? m_relationshipDescription.OriginFilteringValues[0]
                : m_relationshipDescription.OriginFilteringValues;

            OnOriginDeletedAction = m_relationshipDescription.OnOriginDeletedAction;
        }
    }
}
