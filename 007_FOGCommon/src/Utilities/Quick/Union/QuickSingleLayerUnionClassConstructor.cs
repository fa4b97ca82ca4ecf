/*
 * Runs the geoprocessing Union tool on a single feature class, limited by a query filter, and
 * returns the output feature class. A new file scratch workspace receives the output, and the
 * input reaches the tool as an internal layer. ProgressBar, RESULT_FEATURE_CLASS_NAME and
 * GetJoinAttributesValue are inherited from the base class.
 */
using System.IO;

using ESRI.ArcGIS.AnalysisTools;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessing;

using FOG.Common.Utilities.Quick.Geoprocessing;

namespace FOG.Common.Utilities.Quick.Union
{
    public class QuickSingleLayerUnionClassConstructor : QuickUnionClassConstructorBase
    {
        public IFeatureClass FeatureClass { get; set; }

        public IFeatureClass CreateUnion(IQueryFilter queryFilter)
        {
            IFeatureWorkspace workspace;

            // Only the workspace is kept; the provider is disposed as soon as it has created it.
            using (ScratchWorkspaceProvider scratchWorkspaceProvider = new FileScratchWorkspaceProvider())
            {
                workspace = scratchWorkspaceProvider.CreateWorkspace();
            }

            using (MainThreadGeoprocessor geoprocessor = new MainThreadGeoprocessor())
            {
                const string  INTERNAL_LAYER_NAME = "target_layer";

                QuickHelper.ConvertToInternalFeatureLayer(geoprocessor, FeatureClass, INTERNAL_LAYER_NAME, queryFilter);

                // The output name joins the result prefix and the input dataset name, inside the
                // scratch workspace folder.
                string newFCPath = Path.Combine(((IWorkspace)workspace).PathName, RESULT_FEATURE_CLASS_NAME + ((IDataset)FeatureClass).Name);
                // Union receives only the one layer, so it intersects that layer's features with
                // each other.
                var unionTool = new ESRI.ArcGIS.AnalysisTools.Union
                {
                    join_attributes = GetJoinAttributesValue(),
                    in_features = string.Format("{0}", INTERNAL_LAYER_NAME),
                    out_feature_class = newFCPath
                };

                geoprocessor.Execute(unionTool, ProgressBar);

                var gpUtils = new GPUtilitiesClass();
                // The internal layer is removed before the result is reopened from newFCPath and
                // returned.
                gpUtils.RemoveInternalLayer(INTERNAL_LAYER_NAME);

                return (IFeatureClass)gpUtils.OpenFromString(newFCPath);
            }
        }
    }
}
