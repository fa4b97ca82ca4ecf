/*
 * Describes one link from an origin element's field to a destination element's field, optionally
 * narrowed by a filtering field and values, together with the action taken on the destination when
 * the origin is deleted. Instances are read from and written to XML, compared by their five name
 * properties and cloned with a fresh filtering-value list.
 */
using System.ComponentModel;
using System.Linq;

namespace FOG.Project.Structure.Descriptions
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Interfaces;

    [System.Serializable()]    
    [XmlRoot(ElementName = "Relationship", Namespace = "http://www.mapschema.example", IsNullable = false)]
    [XmlType("Relationship")]
    public class RelationshipDescription
    {
        public RelationshipDescription()
        {
            // This default matches the DefaultValue below, so XML omits the attribute when it is
            // RemoveDestination, and a document without the attribute leaves this value.
            OnOriginDeletedAction = RelationshipSynchronizationStrategy.RemoveDestination;
        }

        [XmlAttribute(AttributeName = "OriginElement")]
        public string OriginElement { get; set; }

        [XmlAttribute(AttributeName = "DestinationElement")]
        public string DestinationElement { get; set; }

        [XmlAttribute(AttributeName = "OriginField")]
        public string OriginField { get; set; }

        [XmlAttribute(AttributeName = "DestinationField")]
        public string DestinationField { get; set; }

        [XmlAttribute(AttributeName = "OriginFilteringField"), DefaultValue(null)]
        public string OriginFilteringField { get; set; }

        /// <summary>
        /// Items are expected to be short, string, int or bool, the types mapped by these
        /// attributes.
        /// </summary>
        [XmlElement(ElementName = "OriginFilteringValues", Type = typeof(short))]
        [XmlElement(typeof(string))]
        [XmlElement(typeof(int))]
        [XmlElement(typeof(bool))]        
        public List<object> OriginFilteringValues { get; set; }

        [XmlIgnore]
        public bool ContainsOnlyOneEntry
        {
            get
            {
                // False for both a null and an empty list; true only for exactly one value.
                return OriginFilteringValues != null && OriginFilteringValues.Count == 1;
            }
        }

        [XmlAttribute(AttributeName = "OnOriginDeletedAction"), DefaultValue(RelationshipSynchronizationStrategy.RemoveDestination)]
        public RelationshipSynchronizationStrategy OnOriginDeletedAction { get; set; }

        public bool IsMissingDestinationInformation()
        {
            // True only when both destination names are empty; a relationship with just one of
            // them set is not reported as missing.
            return string.IsNullOrEmpty(DestinationElement) && string.IsNullOrEmpty(DestinationField);
        }

        public bool CanBeUsedForRelationshipCreation()
        {
            // All four element and field names must be non-empty; the filtering field is not
            // required.
            return !string.IsNullOrEmpty(OriginElement) && !string.IsNullOrEmpty(DestinationElement) &&
                   !string.IsNullOrEmpty(OriginField) && !string.IsNullOrEmpty(DestinationField);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is RelationshipDescription) || obj == null)
            {
                return false;
            }

            RelationshipDescription description = (RelationshipDescription)obj;
            // OriginFilteringValues and OnOriginDeletedAction are not compared, so relationships
            // that differ only in those are equal.
            return OriginElement == description.OriginElement && OriginField == description.OriginField &&
                   OriginFilteringField == description.OriginFilteringField &&
                   DestinationElement == description.DestinationElement &&
                   DestinationField == description.DestinationField;
        }

        public void Initialize()
        {
            
        }

        /// <summary>
        /// A null name hashes as an empty string.
        /// OriginFilteringField is left out of the hash; equal objects still hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            return (OriginElement ?? string.Empty).GetHashCode() ^ (OriginField ?? string.Empty).GetHashCode() ^ (DestinationElement ?? string.Empty).GetHashCode() ^ (DestinationField ?? string.Empty).GetHashCode();
        }

        public RelationshipDescription Clone()
        {
            // The filtering values go into a new list so the clone can add or remove entries
            // without affecting this one; the value objects themselves are shared.
            return new RelationshipDescription()
            {
                DestinationElement = this.DestinationElement,
                DestinationField = this.DestinationField,
                OnOriginDeletedAction = this.OnOriginDeletedAction,
                OriginElement = this.OriginElement,
                OriginField = this.OriginField,
                OriginFilteringField = this.OriginFilteringField,
                OriginFilteringValues = this.OriginFilteringValues == null ? null : this.OriginFilteringValues.ToList()
            };
        }
    }
}
