/*
 * Runs the RepairGeometry tool on one feature class, either on its stored dataset path or on an
 * in-memory layer. The in-memory layer is used when an envelope is given and holds a selection
 * made with a spatial filter built from that envelope. A geoprocessor is created for the call and
 * disposed when it ends. The progress bar gets a message and is handed to the tool run.
 */
using System;
using System.IO;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities.Quick.Geoprocessing;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Quick
{
    public class FeatureClassGeometryRepairer
    {
        private FogQuickGeoprocessor m_geoprocessor;

        public void Repair(IFeatureClass inputFeatureClass,
                           IFogProgressBar progressBar,
                           IEnvelope extend,
                           bool deleteNullGeometries)
        {
            if (inputFeatureClass == null)
            {
                throw new ArgumentNullException("featureClass");
            }

            // A null progress bar is replaced by a dummy, so the message and Execute calls below
            // need no null checks.
            if (progressBar == null)
            {
                progressBar = new DummyProgressBar();
            }
            
            // ReSharper disable once UnusedVariable
            using (var geoprocessor = m_geoprocessor = new MainThreadGeoprocessor())
            {
                string path;
                if (extend == null)
                {
                    // Without an envelope, the tool input is the workspace path joined with the
                    // dataset name.
                    path = Path.Combine(((IDataset)inputFeatureClass).Workspace.PathName, ((IDataset)inputFeatureClass).Name);
                }
                else
                {
                    // The layer name is the alias plus "_extend". QuickHelper creates the layer
                    // under this name and selects features with the filter, and the tool then
                    // receives that name as its input.
                    path = inputFeatureClass.AliasName + "_extend";
                    var spatialFilter = GdbUtils.CreateSpatialFilter(extend, inputFeatureClass);
                    QuickHelper.ConvertToInternalFeatureLayer(m_geoprocessor, inputFeatureClass, path, spatialFilter);
                }
                

                // Null geometries are deleted only when deleteNullGeometries is true, otherwise
                // they are kept.
                var repairGeometry = new RepairGeometry
                {
                    in_features = path,
                    delete_null = deleteNullGeometries ? "DELETE_NULL" : "KEEP_NULL",
                };

                progressBar.Message = string.Format(Common.Properties.Resources.REPAIRING_GEOMETRY_FOR_FEATURE_CLASS,
                                                    inputFeatureClass.AliasName);
                // Runs the tool inside the using block, while the geoprocessor created above is
                // still alive.
                m_geoprocessor.Execute(repairGeometry, progressBar);
            }
        }
    }
}
