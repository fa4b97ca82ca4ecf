namespace FOG.Interfaces
{
    /// <summary>
    /// fogNone is 0, so an unset link type means no geometric linking. The other members decide
    /// which point of a pipe's geometry is used to find the linked objects.
    /// </summary>
    public enum fogGeometricallyLinkType
    {
        /// <summary>
        /// Тип связи, где трубы не указывают на объекты.
        /// </summary>
        fogNone = 0,
        /// <summary>
        /// Трубы имеющие одинаковые концы указывают на одни и те же объекты.
        /// </summary>
        fogEqual = 1,
        /// <summary>
        /// Труба, указывает на объекты, которые пересекаются с определенной вершиной входящей в ее
        /// линию построения.
        /// </summary>
        fogVertex = 2,
        /// <summary>
        /// Трубы указывают на объекты, содержащие его точки.
        /// </summary>
        fogCenterPoint = 3,

        // Links of the network objects: a point at a vertex, a pipe end and its manhole at the
        // nearest end (either follows the other), the parent's shape copied (the pipe's
        // structures); glPreferDependentLine is a value of its own.
        LinkToOneVertex = fogVertex,
        glDependentPoint = fogVertex,
        LinkToEndVertices = geometricallyLinkNearest,
        fogGeoLineOrPoint = OuterLink,
        Linked = OuterLink,
        ExtremitiesToExtremities = OuterLink,
        StartOrEndEquals = OuterLink,
        glIndependent = geometricallyLinkNearest,
        glPreferDependentLine = 6,

        // Other names the callers use for the same values; the rest are values of their own.
        geometricallyLinkPoint = fogVertex,
        FromPointLink = fogVertex,
        geometricallyLinkLineMiddle = fogCenterPoint,
        MidPointLink = fogCenterPoint,
        geometricallyLinkNearest = 4,
        OuterLink = 5,
        Selection = OuterLink,
        INFORM_PARENTS_OF_INVALID_GEOMETRY = OuterLink
    }
}
