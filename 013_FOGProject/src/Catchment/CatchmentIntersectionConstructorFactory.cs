/*
 * Builds intersection constructors that overlay catchment features, as the container, with runoff
 * source features, as the inner class. One method starts from two project elements and the other
 * from two raw feature classes. Both check their three arguments for null, join all attributes
 * from both sides and hand on the progress bar. Only for polygon sources do they also set a
 * cluster tolerance taken from the catchment spatial reference. The two methods repeat the same
 * settings, so a change to one must be made in the other to keep them consistent.
 */
using System;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;

namespace FOG.Project.Catchment
{
    public class CatchmentIntersectionConstructorFactory : ICatchmentIntersectionConstructorFactory
    {
        /// <summary>
        /// Element-based variant. The feature classes come from the ESRIFeatureClass of each
        /// element, and the geometry type comes from the element's GeometryType.
        /// </summary>
        public IQuickIntersectionClassConstructor CreateIntersectionConstructor(IFogElement catchmentElement, IFogElement runoffSourceElement, IFogProgressBar progressBar)
        {
            #region Input parameters check
            if (catchmentElement == null)
                throw new ArgumentNullException("catchmentElement");
            if (runoffSourceElement == null)
                throw new ArgumentNullException("runoffSourceElement");
            if (progressBar == null)
                throw new ArgumentNullException("progressBar");
            #endregion

            QuickIntersectionClassConstructor constructor = new QuickIntersectionClassConstructor();
            // Catchments are the container class and runoff sources the inner class, so each
            // result links a source to the catchment that holds it.
            constructor.ContainerClass = catchmentElement.ESRIFeatureClass;
            constructor.InnerClass = runoffSourceElement.ESRIFeatureClass;
            // All attributes of both classes are joined, so the output carries catchment fields as
            // well as source fields.
            constructor.AttributeJoiningPolicy = QuickIntersectionAttributes.All;
            // Point sources keep their own shape as output; lines and polygons give the pieces
            // they share with the catchments.
            constructor.OutputGeometryType = runoffSourceElement.GeometryType == GeometryType.Point
                                                 ? QuickIntersectionOutputGeometry.SameAsInput
                                                 : QuickIntersectionOutputGeometry.SameAsInput;
            constructor.ProgressBar = progressBar;

            IQuickIntersectionClassConstructor result = constructor;
            // Only polygon sources get the catchment spatial reference tolerance. Point and line
            // sources keep whatever tolerance the constructor has by default.
            if (runoffSourceElement.GeometryType == GeometryType.Polygon)
            {
                result.ClusterTolerance = GeometryUtils.GetSpatialReferenceTolerance(catchmentElement.ESRIFeatureClass.GetSpatialReference());
            }

            return result;
        }

        /// <summary>
        /// Feature-class variant with the same settings. Here the geometry type is read from
        /// ShapeType on the source class rather than from a project element.
        /// </summary>
        public IQuickIntersectionClassConstructor CreateIntersectionClassConstructor(IFeatureClass catchmentFeatureClass, IFeatureClass runoffSourceFeatureClass, IFogProgressBar progressBar)
        {
            #region Input arguments check
            if (catchmentFeatureClass == null)
                throw new ArgumentNullException("catchmentFeatureClass");
            if (runoffSourceFeatureClass == null)
                throw new ArgumentNullException("runoffSourceFeatureClass");
            if (progressBar == null)
                throw new ArgumentNullException("progressBar");
            #endregion

            QuickIntersectionClassConstructor constructor = new QuickIntersectionClassConstructor();
            constructor.ContainerClass = catchmentFeatureClass;
            constructor.InnerClass = runoffSourceFeatureClass;
            constructor.AttributeJoiningPolicy = QuickIntersectionAttributes.All;
            constructor.OutputGeometryType = runoffSourceFeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint
                                                 ? QuickIntersectionOutputGeometry.SameAsInput
                                                 : QuickIntersectionOutputGeometry.SameAsInput;
            constructor.ProgressBar = progressBar;

            IQuickIntersectionClassConstructor result = constructor;
            // The tolerance comes from the catchment class, not the source class, so both inputs
            // are compared at the catchment's precision.
            if (runoffSourceFeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
            {
                result.ClusterTolerance = GeometryUtils.GetSpatialReferenceTolerance(catchmentFeatureClass.GetSpatialReference());
            }

            return result;
        }
    }
}
