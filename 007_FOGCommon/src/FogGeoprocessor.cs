using System.IO;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Utilities.Quick.Geoprocessing;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Runs the geoprocessing tools the program needs on feature classes and gives back the
    /// results as opened datasets.
    /// </summary>
    public class FogGeoprocessor
    {
        /// <summary>
        /// Splits the multipart features of the class into one feature per part, written as a new
        /// class of that name into the workspace, and returns the new class.
        /// </summary>
        public IFeatureClass GetSinglepartFeaturesFormMulitpartFeatures(IFeatureClass featureClass, IWorkspace outputWorkspace,
                                                                        string outputName, IFogProgressBar progressBar)
        {
            using (var geoprocessor = new MainThreadGeoprocessor())
            {
                var tool = new MultipartToSinglepart
                {
                    in_features = featureClass,
                    out_feature_class = Path.Combine(outputWorkspace.PathName, outputName)
                };
                geoprocessor.Execute(tool, progressBar);
            }
            return GdbUtils.OpenFeatureClassFromWorkspace(outputWorkspace, outputName);
        }
    }
}
