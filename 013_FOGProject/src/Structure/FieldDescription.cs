/*
 * Serializable description of one structure field: its names, type, flags, an optional origin
 * relationship, and its destination relationships grouped per destination element. The groups are
 * held twice, in the serialized list DestinationRelationships and in the unserialized dictionary
 * DestinationRelationshipsByElementName, which finds a group by element name. Both start null
 * because the class has no constructor. AddDestinationRelationship creates them on first use.
 * Initialize rebuilds the dictionary from the list after deserialization, and it must run before
 * more relationships are added to a loaded instance.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Xml.Serialization;

using FOG.Interfaces;

namespace FOG.Project.Structure
{
    /// <summary>
    /// Field description
    /// </summary>
    [DataContract(Namespace="http://www.galrovel.no", Name="Field")]
    [Serializable]
    public class FieldDescription
    {
        private void InitializeRelationshipsList()
        {
            DestinationRelationships = new List<IsoDestinationRelationshipsDescription>();
        }

        /// <summary>
        /// The dictionary is excluded from XML and has no DataMember, so it exists only after this
        /// method runs.
        /// </summary>
        private void InitializeRelationshipsRegister()
        {
            DestinationRelationshipsByElementName = new System.Collections.Generic.Dictionary<string, IsoDestinationRelationshipsDescription>();
        }

        /// <summary>
        /// Field can be referenced by this name inside application
        /// </summary>
        [DataMember(Name = "InternalName", Order = 0)]
        [XmlAttribute(AttributeName = "InternalName")]
        public string InternalName { get; set; }

		/// <summary>
		/// Field can be referenced by this name inside database (geodatabase)
		/// </summary>
        [DataMember(Name = "DatabaseName", Order = 1)]
        [XmlAttribute(AttributeName = "DatabaseName")]
		public string DatabaseName { get; set; }

		/// <summary>
		/// Type of field
		/// </summary>
        [DataMember(Name = "StructureFieldType", Order = 2)]
        [XmlAttribute(AttributeName = "StructureFieldType")]
		public StructureFieldType StructureFieldType { get; set; }

		/// <summary>
		/// Set to true to mark this field is required
		/// </summary>
        [DataMember(Name = "IsRequired", Order = 2)]
        [XmlAttribute(AttributeName = "IsRequired")]
		public bool IsRequired { get; set; }

        /// <summary>
        /// Set to true to hide this field from UI
        /// </summary>
        [DataMember(Name = "IsInvisible", Order = 2)]
        [XmlAttribute(AttributeName = "IsInvisible")]
        public bool IsInvisible { get; set; }

        ///<summary>
        ///Description of origin
        ///</summary>
        [DataMember(EmitDefaultValue = false, Name = "Origin", Order = 3)]
        [XmlElement(ElementName = "Origin", Type = typeof(RelationshipDescription), IsNullable = false)]
        public RelationshipDescription Origin { get; set; }

        /// <summary>
        /// Set of destinations
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "DestinationRelationships", Order = 4)]
        [XmlElement(ElementName = "DestinationRelationships", Type = typeof(IsoDestinationRelationshipsDescription), IsNullable = false)]
        public List<IsoDestinationRelationshipsDescription> DestinationRelationships { get; set; }

        /// <summary>
        /// Maps destination relationship to the element names
        /// </summary>
        [XmlIgnore]
        public IDictionary<string, IsoDestinationRelationshipsDescription> DestinationRelationshipsByElementName { get; private set; }

        public void AddDestinationRelationship(RelationshipDescription relationship)
        {
            // On a new instance both containers are null and are created together. On a
            // deserialized instance the list already exists, so Initialize must have run to create
            // the dictionary used below.
            if (DestinationRelationships == null)
            {
                InitializeRelationshipsList();
                InitializeRelationshipsRegister();
            }

            IsoDestinationRelationshipsDescription relationships;
            // Relationships are grouped by destination element. Adding two whose
            // DestinationElement is B gives one group holding both, and that group appears once in
            // DestinationRelationships.
            if (!DestinationRelationshipsByElementName.TryGetValue(relationship.DestinationElement, out relationships))
            {
                relationships = new IsoDestinationRelationshipsDescription { DestinationElementName = relationship.DestinationElement };
                DestinationRelationshipsByElementName[relationships.DestinationElementName] = relationships;

                DestinationRelationships.Add(relationships);
            }

            relationships.AddDestinationRelationship(relationship);
        }

        public void Initialize()
        {
            if (DestinationRelationships != null)
            {
                InitializeRelationshipsRegister();
                // Each group is also initialized so that its relationship list is not null. If two
                // groups share a destination name, the later one wins in the dictionary while both
                // stay in the list.
                foreach (var rel in DestinationRelationships)
                {
                    rel.Initialize();
                    DestinationRelationshipsByElementName[rel.DestinationElementName] = rel;
                }
            }
        }
    }
}
