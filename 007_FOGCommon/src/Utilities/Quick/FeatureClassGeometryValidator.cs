/*
 * Checks the geometry of several feature classes in turn with the CheckGeometry tool. It stops at
 * the first class whose result table has rows, throwing FeatureClassGeometryIsInvalidException
 * with the alias and the row count. Results go into tables in one file scratch workspace, created
 * once per call. Each table is opened by name after its tool run and deleted when it is empty. The
 * progress bar is prepared with one share per class, and with an envelope each class is first
 * turned into an in-memory layer holding a spatial selection.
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
    public class FeatureClassGeometryValidator
    {
        private FogQuickGeoprocessor m_geoprocessor;

        public void Validate(IFeatureClass[] featureClasses, IFogProgressBar progressBar, IEnvelope extend)
        {
            if (featureClasses == null)
            {
                throw new ArgumentNullException("featureClasses");
            }

            if (progressBar == null)
            {
                progressBar = new DummyProgressBar();
            }

            if (featureClasses.Length == 0)
            {
                // nothing to check
                return;
            }

            // Prepares one share per feature class; each CreateShareCoverer call below covers one
            // class's tool run.
            progressBar.PrepareSimpleTaskSharing(featureClasses.Length);


            IFeatureWorkspace scratchWorkspace;
            string location;
            using (ScratchWorkspaceProvider workspaceProvider = new FileScratchWorkspaceProvider())
            {
                scratchWorkspace = workspaceProvider.CreateWorkspace();
            }
            // All result tables are written under this path and later opened by name from the same
            // workspace.
            location = ((IWorkspace)scratchWorkspace).PathName;

            // ReSharper disable once UnusedVariable
            using (var geoprocessor = m_geoprocessor = new MainThreadGeoprocessor())
            {
                foreach (var featureClass in featureClasses)
                {
                    // Example: alias Roads gives the table Roads_check in the scratch location.
                    string checkResultsTableName = featureClass.AliasName + "_check";
                    string checkResult = Path.Combine(location, checkResultsTableName);

                    string path;
                    if (extend == null)
                    {
                        var workspace = ((IDataset)featureClass).Workspace;
                        path = Path.Combine(workspace.PathName, ((IDataset)featureClass).Name);
                        // In a file-system workspace the dataset is a shapefile, so the path gets
                        // the .shp extension. Example: folder data and name roads give
                        // data\roads.shp.
                        if (workspace.Type == esriWorkspaceType.esriFileSystemWorkspace)
                        {
                            path += ".shp";
                        }
                    }
                    else
                    {
                        path = featureClass.AliasName + "_extend";
                        var spatialFilter = GdbUtils.CreateSpatialFilter(extend, featureClass);
                        QuickHelper.ConvertToInternalFeatureLayer(m_geoprocessor, featureClass, path, spatialFilter);
                    }

                    var gp = new CheckGeometry
                    {
                        in_features = path,
                        out_table = checkResult
                    };
                    progressBar.Message = string.Format(Common.Properties.Resources.CHECKING_GEOMETRY_FOR_FEATURE_CLASS,
                                                        featureClass.AliasName);

                    // The tool run reports into one share, which the using block releases once the
                    // run ends.
                    using (var shared = progressBar.CreateShareCoverer())
                    {
                        m_geoprocessor.Execute(gp, shared);
                    }

                    // check results
                    var table = scratchWorkspace.OpenTable(checkResultsTableName);
                    // RowCount with a null filter counts every row; each row is a problem reported
                    // by the tool.
                    int rowCount = table.RowCount(null);
                    if (rowCount > 0)
                    {
                        // Throwing on the first failing class means later classes are not checked.
                        // This class's result table is not deleted.
                        throw new FeatureClassGeometryIsInvalidException(
                            Common.Properties.Resources.FEATURE_CLASS_CONTAINS_CORRUPTED_GEOMETRIES_TEMPLATE,
                            featureClass.AliasName, rowCount)
                        {
                            FeatureClassName = GdbUtils.GetFeatureClassName(featureClass)
                        };
                    }

                    // Only reached when the class is clean: the empty result table is removed
                    // before the next class.
                    GdbUtils.DeleteTable(table);
                }
            }
        }
    }
}
