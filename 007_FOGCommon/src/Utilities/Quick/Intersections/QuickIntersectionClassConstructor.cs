/*
 * Computes geometric intersections between feature classes with the Intersect tool and returns the
 * result as a feature class in a scratch file workspace. Each method creates the scratch workspace
 * and loads its inputs as named internal feature layers, filtered by the given query filters. It
 * then runs Intersect on the main thread, removes the layers, and opens the output by name. Enum
 * settings from the base are translated into the tool's keyword strings.
 */
using System;
using System.IO;
using ESRI.ArcGIS.AnalysisTools;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessing;
using FOG.Common.ArcGisSystem;
using FOG.Common.Utilities.Quick.Geoprocessing;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Quick.Intersections
{
    public class QuickIntersectionClassConstructor : BaseQuickIntersectionClassConstructor
    {
        public QuickIntersectionClassConstructor()
        {
            // A negative tolerance means the tool's cluster_tolerance parameter is left unset.
            ClusterTolerance = -1;
        }

        public override IFeatureClass CreateIntersection(IQueryFilter containerQueryFilter, IQueryFilter innerQueryFilter)
        {
            IFeatureWorkspace scratchWorkspace;

            // The provider is disposed right after it creates the workspace. The workspace itself
            // is still used to build the output path and to open the result.
            using (var scratchWorkspaceProvider = new FileScratchWorkspaceProvider())
                scratchWorkspace = scratchWorkspaceProvider.CreateWorkspace();

            using (var geoprocessor = new MainThreadGeoprocessor())
            {
                QuickHelper.ConvertToInternalFeatureLayer(geoprocessor, ContainerClass, "container_layer", containerQueryFilter);
                QuickHelper.ConvertToInternalFeatureLayer(geoprocessor, InnerClass, "inner_Layer", innerQueryFilter);

                string scratchWorkspacePath = ((IWorkspace)scratchWorkspace).PathName;

                // The output name is the prefix plus the inner class name. OverwriteOutput, set in
                // the base, lets a run replace an existing class of that name.
                string scratchIntersectionClassName = RESULT_FEATURE_CLASS_NAME + ((IDataset)InnerClass).Name;
                string pathToIntersectionClass =
                    Path.Combine(scratchWorkspacePath, scratchIntersectionClassName);

                // Both layers are passed by the names registered above, joined with a semicolon
                // into the tool's multi-value input, with the container first.
                var intersection = new Intersect
                                       {
                                           join_attributes = GetJoinAttributesValue(),
                                           in_features = string.Format("{0} ; {1}", "container_layer", "inner_Layer"),
                                           out_feature_class = pathToIntersectionClass,
                                           output_type = GetOutputGeometryType()
                                       };

                if (ClusterTolerance >= 0)
                    intersection.cluster_tolerance = ClusterTolerance;

                // Uses the progress bar from the base; a null bar is replaced with a placeholder
                // inside Execute.
                geoprocessor.Execute(intersection, ProgressBar);

                var utilities = new GPUtilitiesClass();
                // Internal layers are removed by the same names they were created with.
                utilities.RemoveInternalLayer("container_layer");
                utilities.RemoveInternalLayer("inner_Layer");

                return GdbUtils.OpenFeatureClassFromWorkspace((IWorkspace)scratchWorkspace, scratchIntersectionClassName);
            }
        }

        private string GetJoinAttributesValue()
        {
            // Maps the policy to the tool keyword; for example, OnlyOid becomes ONLY_FID. Any
            // other value throws.
            switch (AttributeJoiningPolicy)
            {
                case QuickIntersectionAttributes.All:
                    return "ALL";
                case QuickIntersectionAttributes.OnlyOid:
                    return "ONLY_FID";
                default:
                    throw new Exception("Invalid attribute joining policy");
            }
        }

        private string GetOutputGeometryType()
        {
            // Values outside the three handled cases throw rather than fall back to a default.
            switch (OutputGeometryType)
            {
                case QuickIntersectionOutputGeometry.SameAsInput:
                    return "INPUT";
                case QuickIntersectionOutputGeometry.Lines:
                    return "LINE";
                case QuickIntersectionOutputGeometry.Points:
                    return "POINT";
                default:
                    throw new Exception("Invalid output geometry type");
            }
        }

        /// <summary>
        /// Feeds the same layer to the tool twice, so the container's features are intersected with
        /// each other.
        /// </summary>
        public override IFeatureClass CreateSelfIntersections(IQueryFilter containerQueryFilter)
        {
            IFeatureWorkspace scratchWorkspace;

            using (var scratchWorkspaceProvider = new FileScratchWorkspaceProvider())
                scratchWorkspace = scratchWorkspaceProvider.CreateWorkspace();

            using (var gp = new MainThreadGeoprocessor())
            {
                QuickHelper.ConvertToInternalFeatureLayer(gp, ContainerClass, "container_layer", containerQueryFilter);

                string scratchWorkspacePath = ((IWorkspace)scratchWorkspace).PathName;
                // The name comes from the container class because there is no inner class here. A
                // self-intersection and an intersection using this class as inner would resolve to
                // the same name.
                string scratchClassName = RESULT_FEATURE_CLASS_NAME + ((IDataset)ContainerClass).Name;
                string pathToIntersectionClass = Path.Combine(scratchWorkspacePath, scratchClassName);

                var intersection = new Intersect
                                       {
                                           join_attributes = GetJoinAttributesValue(),
                                           in_features = "container_layer ; container_layer",
                                           out_feature_class = pathToIntersectionClass,
                                           output_type = GetOutputGeometryType()
                                       };


                if (ClusterTolerance >= 0)
                    intersection.cluster_tolerance = ClusterTolerance;

                gp.Execute(intersection, ProgressBar);

                new GPUtilitiesClass().RemoveInternalLayer("container_layer");

                return GdbUtils.OpenFeatureClassFromWorkspace((IWorkspace)scratchWorkspace, scratchClassName);
            }
        }
    }
}
