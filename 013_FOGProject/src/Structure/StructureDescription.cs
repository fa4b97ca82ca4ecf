/*
 * Holds the serializable list of element descriptions and, after Initialize, an index of all
 * relationships declared on their fields. Relationships is excluded from the serialized forms, so
 * every serializer calls Initialize after reading. Initialize also overwrites each relationship's
 * destination names with those of the element and field that own it. Calling it again replaces the
 * index with a new one.
 */
namespace FOG.Project.Structure
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContract(Namespace = "http://www.galrovel.no", Name = "Structure")]
    [XmlRoot(Namespace = "http://www.galrovel.no", ElementName = "Structure", IsNullable = false)]
    [Serializable]
    public class StructureDescription
    {
        [NonSerialized]
        RelationshipsCollectionDescription m_relationships;

        public StructureDescription()
        {
            InitializeElements();
        }

        [DataMember(Name = "Elements")]
        [XmlElement("Element", typeof(ElementDescription))]
        public List<ElementDescription> Elements { get; set; }

        [XmlIgnore]
        public RelationshipsCollectionDescription Relationships
        {
            get { return m_relationships; }
            private set { m_relationships = value; }
        }

        /// <summary>
        /// Elements can be null when a deserializer fills the object without running the
        /// constructor, as data-contract deserialization does. The list is therefore recreated
        /// before the loop.
        /// </summary>
        public void Initialize()
        {
            if (Elements == null)
            {
                InitializeElements();
            }
            foreach (var element in Elements)
            {
                element.Initialize();
            }
            InitializeRelationships();
        }

        private void InitializeElements()
        {
            Elements = new List<ElementDescription>();
        }

        /// <summary>
        /// Destination names are set before Add because the collection files each relationship
        /// under "element.field" keys built from its origin and its destination. A relationship
        /// that named some other destination is re-pointed at the field holding it. For example, an
        /// Origin on field Id of element Road gets Road's and Id's internal names.
        /// </summary>
        private void InitializeRelationships()
        {
            Relationships = new RelationshipsCollectionDescription();
            foreach (var element in Elements)
            {
                foreach (var field in element.Fields.Fields)
                {
                    if (field.Origin != null)
                    {
                        field.Origin.DestinationElement = element.InternalName;
                        field.Origin.DestinationField = field.InternalName;
                        Relationships.Add(field.Origin);
                    }
                    if (field.DestinationRelationships != null)
                    {
                        foreach (var destinationRelationship in field.DestinationRelationships)
                        {
                            if (destinationRelationship.Relationships != null)
                            {
                                foreach (var relationship in destinationRelationship.Relationships)
                                {
                                    relationship.DestinationElement = element.InternalName;
                                    relationship.DestinationField = field.InternalName;
                                    Relationships.Add(relationship);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
