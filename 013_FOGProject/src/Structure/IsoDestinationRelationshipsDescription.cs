/*
 * Serializable group of relationships that all lead to the same destination element, kept in
 * insertion order with no duplicate check.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace FOG.Project.Structure
{
    /// <summary>
    /// Contains information about one-to-many relations
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.galrovel.no")]
    public class IsoDestinationRelationshipsDescription
    {
        public IsoDestinationRelationshipsDescription()
        {
            InitializeRelationships();
        }

        private void InitializeRelationships()
        {
            Relationships = new List<RelationshipDescription>();
        }

        [XmlAttribute(AttributeName = "DestinationElementName")]
        [DataMember(Name = "DestinationElementName")]
        public string DestinationElementName { get; set; }

        [DataMember(Name = "Relationships", Order = 0)]
        [XmlElement(ElementName = "Relationship", Type = typeof(RelationshipDescription), IsNullable = false)]
        public List<RelationshipDescription> Relationships { get; set; }

        public void AddDestinationRelationship(RelationshipDescription relationship)
        {
            // Relationships is non-null after construction or after Initialize, and this method
            // relies on one of them having run.
            Relationships.Add(relationship);
        }

        public void Initialize()
        {
            // Data contract deserialization does not run constructors and can leave this list
            // null. Restoring an empty list lets AddDestinationRelationship append safely
            // afterwards.
            if (Relationships == null)
            {
                InitializeRelationships();
            }
        }
    }
}
