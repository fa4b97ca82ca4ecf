/*
 * Unions two feature classes with the Union analysis tool. Each class becomes an in-memory layer
 * with its own optional filter, and the tool writes its result into a new file scratch workspace.
 * The two layers are then removed, and the result class is opened from that workspace and
 * returned. FeatureClass1 and FeatureClass2 must be set before CreateUnion is called.
 */
using ESRI.ArcGIS.AnalysisTools;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessing;

namespace FOG.Common.Utilities.Quick.Union
{
    public class QuickUnionClassConstructor : QuickUnionClassConstructorBase
    {
        public IFeatureClass FeatureClass1 { get; set; }

        public IFeatureClass FeatureClass2 { get; set; }

        public IFeatureClass CreateUnion(IQueryFilter classFilter1, IQueryFilter classFilter2)
        {
            IFeatureWorkspace workspace;
            using (ScratchWorkspaceProvider workspaceProvider = new FileScratchWorkspaceProvider())
            {
                workspace = workspaceProvider.CreateWorkspace();
            }



            // The fixed names source_layer1 and source_layer2 are used to build the layers, in the
            // tool input and in the removal calls below, so all three places must match.
            using (var gp = new Geoprocessing.MainThreadGeoprocessor())
            {
                // build feature layers
                QuickHelper.ConvertToInternalFeatureLayer(gp, FeatureClass1, "source_layer1", classFilter1);
                QuickHelper.ConvertToInternalFeatureLayer(gp, FeatureClass2, "source_layer2", classFilter2);


                
                var workspacePath = ((IWorkspace)workspace).PathName;
                // Example: with the second class named roads, the result class is unionroads.
                string workspaceResultClassName = RESULT_FEATURE_CLASS_NAME + ((IDataset)FeatureClass2).Name;
                var outputFeatureClassPath = System.IO.Path.Combine(workspacePath, workspaceResultClassName);

                var union = new ESRI.ArcGIS.AnalysisTools.Union
                {
                    join_attributes = GetJoinAttributesValue(),
                    in_features = string.Format("{0} ; {1}", "source_layer1", "source_layer2"),
                    out_feature_class = outputFeatureClassPath
                };

                gp.Execute(union, ProgressBar);

                // Removes the two named layers after the run, so the same names are free for a
                // later call.
                var utils = new GPUtilitiesClass();
                ((IGPUtilities2)utils).RemoveInternalLayer("source_layer1");
                ((IGPUtilities2)utils).RemoveInternalLayer("source_layer2");

                return GdbUtils.OpenFeatureClassFromWorkspace((IWorkspace)workspace, workspaceResultClassName);
            }
        }
    }
}
