/*
 * Intersects a container feature class with an inner class, or with itself, producing a new
 * feature class. It takes one query filter for the container, or one for each class. Attribute
 * joining, output geometry, cluster tolerance and both classes are settable, and ResetToDefault
 * takes no arguments.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IQuickIntersectionClassConstructor
    {
        QuickIntersectionAttributes AttributeJoiningPolicy { get; set; }
        IFeatureClass ContainerClass { get; set; }
        IFeatureClass CreateIntersection(IQueryFilter containerQueryFilter);
        IFeatureClass CreateIntersection(IQueryFilter containerQueryFilter, IQueryFilter innerQueryFilter);
        IFeatureClass CreateSelfIntersections(IQueryFilter containerQueryFilter);
        IFeatureClass InnerClass { get; set; }
        QuickIntersectionOutputGeometry OutputGeometryType { get; set; }
        double ClusterTolerance { get; set; }
        void ResetToDefault();
    }
}
