/*
 * Describes a link from an origin element's field to a destination element's field, copied by name
 * from a RelationshipDescription. The names are copied once at construction. The elements and
 * fields are resolved through the structure on every property access, so they reflect the
 * structure at the moment they are read. Clone builds a fresh instance from the same structure and
 * description, so it picks up any values changed in the description since this instance was made.
 */
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project
{
	internal sealed class FOGRelationship : IFogRelationship
	{
		private IFogStructure m_structure;
		private RelationshipDescription m_relationshipDescription;

		public FOGRelationship(IFogStructure structure, RelationshipDescription relationshipDescription)
		{
			m_structure = structure;
			m_relationshipDescription = relationshipDescription;

			OriginElementName = m_relationshipDescription.OriginElement;
			DestinationElementName = m_relationshipDescription.DestinationElement;

			OriginFieldName = m_relationshipDescription.OriginField;
			DestinationFieldName = m_relationshipDescription.DestinationField;

			OriginSearchFieldName = m_relationshipDescription.OriginSearchField;
			DestinationSearchFieldName = m_relationshipDescription.DestinationSearchField;

			OriginFilteringFieldName = m_relationshipDescription.OriginFilteringField;
			// With a single filtering entry the value itself is stored, otherwise the whole
			// collection. A reader therefore gets one of two shapes depending on the entry count.
			OriginFilteringValue = m_relationshipDescription.ContainsOnlyOneEntry
				? m_relationshipDescription.OriginFilteringValues[0]
				: m_relationshipDescription.OriginFilteringValues;

			OriginPermanent = m_relationshipDescription.IsOriginPermanent;
		}

		public IFogRelationship Clone()
		{
			return new FOGRelationship(m_structure, m_relationshipDescription);
		}

		public string OriginElementName { get; private set; }
		public string OriginFieldName { get; private set; }
		public string OriginSearchFieldName { get; private set; }
		public string OriginFilteringFieldName { get; private set; }
		public object OriginFilteringValue { get; private set; }

		public string DestinationElementName { get; private set; }
		public string DestinationFieldName { get; private set; }
		public string DestinationSearchFieldName { get; private set; }

		public bool OriginPermanent { get; private set; }

		public IFogElement OriginElement { get {
			return m_structure[OriginElementName]; 
		} }

		/// <summary>
		/// This getter and the other field getters return null when the element name does not
		/// resolve in the structure. Otherwise they return the element's field lookup for the
		/// stored name.
		/// </summary>
		public IFogField OriginField { get {
			var element = m_structure[OriginElementName];
			if (element == null) return null;
			return element.Fields[OriginFieldName];
		} }

		public IFogField OriginSearchField { get {
			var element = m_structure[OriginElementName];
			if (element == null) return null;
			return element.Fields[OriginSearchFieldName];
		} }

		public IFogField OriginFilteringField { get {
			var element = m_structure[OriginElementName];
			if (element == null) return null;
			return element.Fields[OriginFilteringFieldName];
		} }

		public IFogElement DestinationElement { get {
			return m_structure[DestinationElementName]; 
		} }

		public IFogField DestinationField { get {
			var element = m_structure[DestinationElementName];
			if (element == null) return null;
			return element.Fields[DestinationFieldName];
		} }

		public IFogField DestinationSearchField { get {
			var element = m_structure[DestinationElementName];
			if (element == null) return null;
			return element.Fields[DestinationSearchFieldName];
		} }
	}
}
