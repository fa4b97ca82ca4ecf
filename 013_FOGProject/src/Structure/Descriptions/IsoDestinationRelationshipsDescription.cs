/*
 * Groups relationships under one destination element name, written as repeated Relationship XML
 * elements. The constructor supplies an empty list, and Initialize replaces a null list with an
 * empty one before initializing each relationship.
 */
using FOG.Interfaces;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FOG.Project.Structure.Descriptions
{
    [System.Serializable()]    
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
        public string DestinationElementName { get; set; }

        [XmlElement(ElementName = "Relationship", Type = typeof(RelationshipDescription), IsNullable = false)]
        public List<RelationshipDescription> Relationships { get; set; }

        public void AddDestinationRelationship(RelationshipDescription relationship)
        {
            // Appends without checking for an equal relationship already in the list.
            Relationships.Add(relationship);
        }

        public void Initialize()
        {
            if (Relationships == null)
            {
                InitializeRelationships();
            }

            foreach (RelationshipDescription relationship in Relationships)
            {
                relationship.Initialize();
            }
        }
    }
}
