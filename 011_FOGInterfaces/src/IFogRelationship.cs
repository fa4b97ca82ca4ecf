using ESRI.ArcGIS.Framework;

namespace FOG.Interfaces
{
    /// <summary>
    /// Represents the relationship that is built for elements whose features are combined for common visualization.
    /// Element linked by origin relationship are displayed as objects whose beginning is in the origin heigh
    /// and have the height of the destination one.
    /// </summary>
    public interface IFogRelationship
    {
        /// <summary>
        /// Returns a separate instance so the copy can be changed without affecting this
        /// relationship.
        /// </summary>
        IFogRelationship Clone();

        /// <summary>
        /// Name of the element that may be combined with destination element type.
        /// </summary>
        string OriginElementName { get; }

        /// <summary>
        /// Name of the elevation field in the origin table.
        /// </summary>
        string OriginFieldName { get; }

        /// <summary>
        /// Name of the field in the origin table used to filter origin rows by OriginFilteringValue
        /// before the join.
        /// </summary>
        string OriginFilteringFieldName { get; }

        /// <summary>
        /// Specifies, that the origin element class should be filtered by specific value of the field OriginFilteringFieldName
        /// before attributs are joined.
        /// </summary>
        object OriginFilteringValue { get; }

        /// <summary>
        /// Elementwhose features should be displayed as combined with origin element.
        /// </summary>
        string DestinationElementName { get; }

        /// <summary>
        /// Destination element elevation field name in the destination element table.
        /// </summary>
        string DestinationFieldName { get; }

        /// <summary>
        /// Gets the origin OGDM element.
        /// </summary>
        IFogDataLayerSet OriginElement { get; }

        /// <summary>
        /// Gets the origin OGDM field.
        /// </summary>
        IFogField OriginField { get; }
        /// <summary>
        /// Resolved field for OriginFilteringFieldName in the origin element.
        /// </summary>
        IFogField OriginFilteringField { get; }

        /// <summary>
        /// Gets the destination OGDM element.
        /// </summary>
        IFogDataLayerSet DestinationElement { get; }

        /// <summary>
        /// Gets the destination OGDM field.
        /// </summary>
        IFogField DestinationField { get; }

        /// <summary>
        /// Actions of linked element when element of destination element type related with this instance is deleted.
        /// </summary>
        RelationshipSynchronizationStrategy OnOriginDeletedAction { get; }
    }
}
