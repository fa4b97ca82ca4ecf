namespace FOG.Project.Structure
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Relationship between two element fields, stored in both the data contract and the
    /// XmlSerializer formats. The destination names are filled in by the owning structure after
    /// loading, not only from the file.
    /// </summary>
    [DataContract(Namespace = "http://www.galrovel.no", Name = "Relationship")]
    [Serializable]
    public class RelationshipDescription
    {
        /// <summary>
        /// Parameterless constructor needed by both serializers; it leaves every property null or
        /// false.
        /// </summary>
        public RelationshipDescription()
        {
        }

        /// <summary>
        /// Internal name of the origin element
        /// </summary>
        [DataMember(Name = "OriginElement")]
        [XmlAttribute(AttributeName = "OriginElement")]
        public string OriginElement { get; set; }

        /// <summary>
        /// Internal name of the destination element
        /// </summary>
        [DataMember(Name = "DestinationElement")]
        [XmlAttribute(AttributeName = "DestinationElement")]
        public string DestinationElement { get; set; }

        /// <summary>
        /// Internal name of the origin field
        /// </summary>
        [DataMember(Name = "OriginField")]
        [XmlAttribute(AttributeName = "OriginField")]
        public string OriginField { get; set; }

        /// <summary>
        /// Internal name of the destination field
        /// </summary>
        [DataMember(Name = "DestinationField")]
        [XmlAttribute(AttributeName = "DestinationField")]
        public string DestinationField { get; set; }

        /// <summary>
        /// The field in the origin table, containing the referer.
        /// </summary>
        [XmlAttribute(AttributeName = "OriginSearchField")]
        [DataMember(Name = "OriginSearchField")]
        public string OriginSearchField { get; set; }

        /// <summary>
        /// The field in the destination table, containing the referer.
        /// </summary>
        [XmlAttribute(AttributeName = "DestinationSearchField")]
        [DataMember(Name = "DestinationSearchField")]
        public string DestinationSearchField { get; set; }

        /// <summary>
        /// The field in the origin table, containing the filtering value.
        /// </summary>
        [XmlAttribute(AttributeName = "OriginFilteringField")]
        [DataMember(Name = "OriginFilteringField", EmitDefaultValue = false)]
        public string OriginFilteringField { get; set; }
        
        /// <summary>
        /// Returns true, for objects, where only one value of the origin filtering field
        /// is used.
        /// </summary>
        [XmlIgnore]
        public bool ContainsOnlyOneEntry
        {
            get
            { 
                // False for both a null list and an empty one, so "one entry" means exactly one
                // filtering value.
                return OriginFilteringValues != null && OriginFilteringValues.Count == 1; 
            }
        }

        /// <summary>
        /// Serialized in both formats but not part of Equals or GetHashCode.
        /// </summary>
        [XmlAttribute(AttributeName = "IsOriginPermanent")]
        [DataMember(Name = "IsOriginPermanent")]
        public bool IsOriginPermanent { get; set; }

        /// <summary>
        /// Returns true if destination information is not specified.
        /// </summary>
        public bool IsMissingDestinationInformation()
        {
            // OriginElement and OriginField are not checked, so a relationship naming only its
            // origin still counts as missing destination information.
            return string.IsNullOrEmpty(DestinationElement) &&
                string.IsNullOrEmpty(DestinationField) &&
                string.IsNullOrEmpty(OriginSearchField) &&
                string.IsNullOrEmpty(DestinationSearchField);
        }

        /// <summary>
        /// Returns true if the only thing that is specified is destination search field.
        /// </summary>
        public bool HasDestinationSearchFieldOnly()
        {
            // OriginField is not checked here, so a set OriginField does not stop this from
            // returning true.
            return string.IsNullOrEmpty(OriginElement) &&
                string.IsNullOrEmpty(DestinationElement) &&
                string.IsNullOrEmpty(DestinationField) &&
                string.IsNullOrEmpty(OriginSearchField) &&
                !string.IsNullOrEmpty(DestinationSearchField);
        }

        /// <summary>
        /// Returns true if all information is specified.
        /// </summary>
        public bool CanBeUsedForRelationshipCreation()
        {
            // OriginFilteringField and OriginFilteringValues are optional and play no part in this
            // check.
            return !string.IsNullOrEmpty(OriginElement) &&
                !string.IsNullOrEmpty(DestinationElement) &&
                !string.IsNullOrEmpty(OriginField) && 
                !string.IsNullOrEmpty(DestinationField) &&
                !string.IsNullOrEmpty(OriginSearchField) &&
                !string.IsNullOrEmpty(DestinationSearchField);
        }

        /// <summary>
        /// Note that OriginFilteringValue is not an entity that is being compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The is-check already rejects null, so any non-null subclass instance passes on to
            // the field comparison.
            if (!(obj is RelationshipDescription) || obj == null)
            {
                return false;
            }
            RelationshipDescription castedObj = (RelationshipDescription)obj;
            // OriginSearchField, IsOriginPermanent and the filtering values are left out, so two
            // relationships that differ only in those compare equal.
            return OriginElement == castedObj.OriginElement &&
                OriginField == castedObj.OriginField &&
                OriginFilteringField == castedObj.OriginFilteringField &&
                DestinationElement == castedObj.DestinationElement &&
                DestinationField == castedObj.DestinationField &&
                DestinationSearchField == castedObj.DestinationSearchField;
        }

        /// <summary>
        /// Uses a subset of the fields Equals compares, so equal objects hash alike. A null name
        /// hashes as an empty string.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the four names: swapping, for example, OriginField and DestinationField
            // between two relationships gives the same hash.
            return (OriginElement ?? string.Empty).GetHashCode() ^
                (OriginField ?? string.Empty).GetHashCode() ^
                (DestinationElement ?? string.Empty).GetHashCode() ^
                (DestinationField ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// Each value of the origin filtering field can signalize uniqueness. This collection holds the names
        /// of unique destinations.
        /// </summary>
        [XmlElement(Type = typeof(bool))]
        [XmlElement(ElementName = "OriginFilteringValues", Type = typeof(short))]
        [DataMember(Name = "OriginFilteringValues", EmitDefaultValue = false)]
        [XmlElement(Type = typeof(string))]
        [XmlElement(Type = typeof(int))]
        public List<object> OriginFilteringValues { get; set; }
    }
}
