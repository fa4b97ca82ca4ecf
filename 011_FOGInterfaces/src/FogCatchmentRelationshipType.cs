/*
 * Cardinality between catchments and connection points, from none through one-to-one and
 * one-to-many up to many-to-many.
 */
namespace FOG.Interfaces
{
    public enum FogCatchmentRelationshipType
    {
        None,

        OneCatchmentToOneConnectionPoint,

        OneCatchmentToManyConnectionPoints,

        ManyCatchmentsToOneConnectionPoint,

        ManyCatchmentsToManyConnectionPoints
    }
}
