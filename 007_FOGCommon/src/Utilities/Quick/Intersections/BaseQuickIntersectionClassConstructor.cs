using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Quick.Intersections
{
    /// <summary>
    /// Base version of our QuickIntersectionClassConstructor.
    /// </summary>
    public abstract class BaseQuickIntersectionClassConstructor : IQuickIntersectionClassConstructor
    {
        /// <summary>
        /// Base name for the output class of intersection builders.
        /// </summary>
        protected const string RESULT_FEATURE_CLASS_NAME = "intersection";

        public abstract IFeatureClass CreateIntersection(IQueryFilter containerQueryFilter, IQueryFilter innerQueryFilter);

        /// <summary>
        /// Intersects with no filter on the inner class.
        /// </summary>
        public IFeatureClass CreateIntersection(IQueryFilter containerQueryFilter)
        {
            return CreateIntersection(containerQueryFilter, null);
        }

        public abstract IFeatureClass CreateSelfIntersections(IQueryFilter containerQueryFilter);

        /// <summary>
        /// The constructor, when used to create a new instance of this class.
        /// </summary>
        protected BaseQuickIntersectionClassConstructor()
        {
            // By default all attributes are kept and the output keeps the input geometry type.
            AttributeJoiningPolicy = QuickIntersectionAttributes.All;
            OutputGeometryType = QuickIntersectionOutputGeometry.SameAsInput;
        }

        /// <summary>
        /// Reset the properties in this class back to their default values.
        /// </summary>
        public virtual void ResetToDefault()
        {
            ProgressBar = null;
            ContainerClass = null;
            InnerClass = null;
            AttributeJoiningPolicy = QuickIntersectionAttributes.All;
            OutputGeometryType = QuickIntersectionOutputGeometry.SameAsInput;
        }

        /// <summary>
        /// Defines the minimum distance separating all features in the output feature class
        /// measured in the specified measurement linear measurement unit.
        /// </summary>
        public double ClusterTolerance { get; set; }

        public IFogProgressBar ProgressBar { get; set; }

        public IFeatureClass ContainerClass { get; set; }

        public IFeatureClass InnerClass { get; set; }

        public QuickIntersectionAttributes AttributeJoiningPolicy { get; set; }

        public QuickIntersectionOutputGeometry OutputGeometryType { get; set; }
    }
}
