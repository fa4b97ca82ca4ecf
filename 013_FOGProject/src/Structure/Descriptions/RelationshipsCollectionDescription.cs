/*
 * Keeps the structure's relationships in a serializable list plus two lookup indexes keyed by
 * "element.field", one by origin and one by destination. The indexes are not serialized, so
 * Initialize must run after loading to fill them, and Add keeps list and indexes in step
 * afterwards. Lookups return the matching relationships, or an empty sequence for an unknown key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using FOG.Common;

namespace FOG.Project.Structure.Descriptions
{
    [System.Serializable()]
    public class RelationshipsCollectionDescription : IEnumerable<RelationshipDescription>
    {
        public RelationshipsCollectionDescription()
        {
            Relationships = new List<RelationshipDescription>();
        }

        [XmlElement("Relationship", typeof(RelationshipDescription))]
        public List<RelationshipDescription> Relationships { get; set; }

        [NonSerialized()]
        readonly FogNamedHashsets<RelationshipDescription> m_relationshipByOrigin = new FogNamedHashsets<RelationshipDescription>();

        [NonSerialized()]
        readonly FogNamedHashsets<RelationshipDescription> m_relationshipByDestination = new FogNamedHashsets<RelationshipDescription>();

        public void Initialize()
        {
            foreach (var relationship in Relationships)
            {
                relationship.Initialize();

                RegisterRelationship(relationship);
            }
        }

        /// <summary>
        /// Adding here instead of to Relationships directly keeps the indexes current; items put
        /// into the list directly are indexed only by a later Initialize.
        /// </summary>
        public void Add(RelationshipDescription relationship)
        {
            Relationships.Add(relationship);

            RegisterRelationship(relationship);
        }

        private void RegisterRelationship(RelationshipDescription relationship)
        {
            m_relationshipByOrigin.AddItem(MakeFullFieldName(relationship.OriginElement, relationship.OriginField), relationship);
            m_relationshipByDestination.AddItem(MakeFullFieldName(relationship.DestinationElement, relationship.DestinationField), relationship);
        }

        private string MakeFullFieldName(string elementName, string fieldName)
        {
            // Element "Roads" and field "Id" give "Roads.Id"; a null part concatenates as empty,
            // so a null element gives ".Id".
            return elementName + "." + fieldName;
        }

        /// <summary>
        /// Uses the origin index, returning relationships whose origin element and field match.
        /// </summary>
        public IEnumerable<RelationshipDescription> GetOriginsForPrimaryKey(string elementName, string fieldName)
        {
            string fullName = MakeFullFieldName(elementName, fieldName);
               
            if (!m_relationshipByOrigin.ContainsName(fullName))
            {
                return Enumerable.Empty<RelationshipDescription>();
            }

            return m_relationshipByOrigin[fullName];
        }

        /// <summary>
        /// Uses the destination index, returning relationships whose destination element and field
        /// match.
        /// </summary>
        public IEnumerable<RelationshipDescription> GetOriginsForSecondaryKey(string elementName, string fieldName)
        {
            string fullName = MakeFullFieldName(elementName, fieldName);

            if (!m_relationshipByDestination.ContainsName(fullName))
            {
                return Enumerable.Empty<RelationshipDescription>();
            }

            return m_relationshipByDestination[fullName];
        }

        public int GetRelationshipsCount()
        {
            return Relationships.Count;
        }

        public void Validate()
        {
        }

        public IEnumerator<RelationshipDescription> GetEnumerator()
        {
            return Relationships.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
