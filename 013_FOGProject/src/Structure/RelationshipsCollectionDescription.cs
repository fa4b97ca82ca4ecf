namespace FOG.Project.Structure
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FOG.Common;

    /// <summary>
    /// Collection of relationships of all levels
    /// </summary>
    public class RelationshipsCollectionDescription
    {
        /// <summary>
        /// Two indexes over the same relationships, keyed by "Element.Field" of the origin and of
        /// the destination side. Each Add must update both or Validate fails.
        /// </summary>
        FogNamedHashsets<RelationshipDescription> m_relationshipByOrigin = new FogNamedHashsets<RelationshipDescription>();
        FogNamedHashsets<RelationshipDescription> m_relationshipByDestination = new FogNamedHashsets<RelationshipDescription>();

        /// <summary>
        /// Add the relationship
        /// </summary>
        public void Add(RelationshipDescription relationship)
        {
            // Null names concatenate as empty strings, so a null element and field give the key
            // ".".
            m_relationshipByOrigin.AddItem(MakeFullFieldName(relationship.OriginElement, relationship.OriginField), relationship);
            m_relationshipByDestination.AddItem(MakeFullFieldName(relationship.DestinationElement, relationship.DestinationField), relationship);
        }

        /// <summary>
        /// Add the range of relationships
        /// </summary>
        public void AddRange(IEnumerable<RelationshipDescription> relationships)
        {
            // A null sequence throws, and items before a failing one stay added.
            foreach (RelationshipDescription relationship in relationships)
            {
                Add(relationship);
            }
        }

        private string MakeFullFieldName(string elementName, string fieldName)
        {
            // The key is ambiguous if a name contains a dot: "a.b" + "c" and "a" + "b.c" both give
            // "a.b.c".
            return elementName + "." + fieldName;
        }

        /// <summary>
        /// Retrieves origin relationships for the given element and field names
        /// </summary>
        public IEnumerable<RelationshipDescription> GetOriginRelationships(string elementName, string fieldName)
        {
            string fullFieldName = MakeFullFieldName(elementName, fieldName);
            // An unknown field gives an empty sequence rather than a failure or null.
            if (!m_relationshipByOrigin.ContainsName(fullFieldName))
            {
                return Enumerable.Empty<RelationshipDescription>();
            }
            return m_relationshipByOrigin[fullFieldName];
        }

        /// <summary>
        /// Retrieves destination relationships for the given element and field names
        /// </summary>
        public IEnumerable<RelationshipDescription> GetDestinationRelationships(string elementName, string fieldName)
        {
            string fullFieldName = MakeFullFieldName(elementName, fieldName);
            if (!m_relationshipByDestination.ContainsName(fullFieldName))
            {
                return Enumerable.Empty<RelationshipDescription>();
            }
            return m_relationshipByDestination[fullFieldName];
        }

        /// <summary>
        /// The enumerator of all origin relationships
        /// </summary>
        private IEnumerable<RelationshipDescription> GetOriginRelationships()
        {
            // Each hashset is enumerated per key, so a relationship appears once for each origin
            // key it was added under.
            foreach (string fullFieldName in m_relationshipByOrigin.Names)
            {
                foreach (RelationshipDescription relationship in m_relationshipByOrigin[fullFieldName])
                {
                    yield return relationship;
                }
            }
        }

        /// <summary>
        /// The enumerator of all destination relationships
        /// </summary>
        private IEnumerable<RelationshipDescription> GetDestinationRelationships()
        {
            foreach (string fullFieldName in m_relationshipByDestination.Names)
            {
                foreach (RelationshipDescription relationship in m_relationshipByDestination[fullFieldName])
                {
                    yield return relationship;
                }
            }
        }

        /// <summary>
        /// Retrieves number of relationships
        /// </summary>
        public int GetRelationshipsCount()
        {
            // Counts through the origin index only; Validate checks that the destination index
            // agrees.
            return GetOriginRelationships().Count();
        }
        
        /// <summary>
        /// Validates that the relationships by origin and by destination match in number
        /// </summary>
        public void Validate()
        {
            // A mismatch can happen when the named hashsets drop an item as a duplicate under one
            // key but not the other, because Equals covers only some fields.
            if (GetOriginRelationships().Count() != GetDestinationRelationships().Count())
            {
                throw new Exception("Relationships by relation and by origin differs");
            }
        }
    }
}
