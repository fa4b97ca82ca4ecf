/*
 * Extends IDbSetField with relationship data: the relationship a field originates from, and the
 * relationships and element names it points to. It adds required, invisible and secondary-index
 * flags and decimal places, and NotifyRelashionshipParticipation passes in a relationship the
 * field takes part in.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogField : IDbSetField
    {
        IFogRelationship Origin { get; }

        bool IsRequired { get; }
        bool IsInvisible { get; }
        System.Collections.Generic.IEnumerable<string> DestinationElementNames { get; }
        System.Collections.Generic.IEnumerable<IFogRelationship> GetRelationshipsToDestinationElement(string destinationElementName);
        bool IsSecondaryIndexField { get; }
        IEnumerable<IFogRelationship> DestinationRelationships { get; }
        short DecimalPlaces { get; }

        void NotifyRelashionshipParticipation(IFogRelationship relationship);
    }
}
