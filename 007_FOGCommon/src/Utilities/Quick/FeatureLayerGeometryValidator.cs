/*
 * Checks the geometry of several feature layers with the CheckGeometry tool. The input can be
 * limited to the layer's selected features, to an envelope, or to both. For each layer it picks an
 * input name: either the layer name itself, or a new in-memory layer that QuickHelper builds with
 * a selection from a query filter. Results are written to tables in one file scratch workspace and
 * read back by row count. The first layer with any row stops the run with
 * FeatureClassGeometryIsInvalidException; empty tables are deleted.
 */
using System;
using System.IO;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities.Quick.Geoprocessing;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Quick
{
    public class FeatureLayerGeometryValidator
    {
        private FogQuickGeoprocessor m_geoprocessor;

        public void Validate(IFeatureLayer[] featureLayers, IFogProgressBar progressBar, IEnvelope extend, bool selectedFeaturesOnly)
        {
            if (featureLayers == null)
            {
                throw new ArgumentNullException("featureLayers");
            }

            if (progressBar == null)
            {
                progressBar = new DummyProgressBar();
            }

            if (featureLayers.Length == 0)
            {
                // nothing to check
                return;
            }

            // One progress share per layer; each tool run below reports into its own share.
            progressBar.PrepareSimpleTaskSharing(featureLayers.Length);


            IFeatureWorkspace scratchWorkspace;
            string location;
            using (ScratchWorkspaceProvider workspaceProvider = new FileScratchWorkspaceProvider())
            {
                scratchWorkspace = workspaceProvider.CreateWorkspace();
            }
            location = ((IWorkspace)scratchWorkspace).PathName;

            // ReSharper disable once UnusedVariable
            using (var geoprocessor = m_geoprocessor = new MainThreadGeoprocessor())
            {
                foreach (var featureLayer in featureLayers)
                {
                    // we use the featureclass name so we dont have to deal with the name limitations
                    // and because the check routine doesnt allow name longer than 141 chars
                    string checkResultsTableName = ((IDataset)featureLayer.FeatureClass).Name + "_check";
                    string checkResult = Path.Combine(location, checkResultsTableName);

                    string path;
                    // Selection mode: the selected object ids become a where clause on a new layer
                    // named after the layer plus "_selection".
                    if (selectedFeaturesOnly)
                    {
                        path = featureLayer.Name + "_selection";
                        var selectedOids = CartoUtils.GetSelectedOids(featureLayer);
                        // Builds an id-list query on the layer's feature class from the object ids
                        // currently selected in the layer.
                        var extendQuery = FogQueryConstructor.OidInList((ITable)featureLayer.FeatureClass, selectedOids);

                        IQueryFilter queryFilter;
                        if (extend == null)
                        {
                            // Without an envelope, a plain query filter carries only the id
                            // clause.
                            queryFilter = GdbUtils.CreateQueryFilter(string.Empty, extendQuery);
                        }
                        else
                        {
                            queryFilter = GdbUtils.CreateSpatialFilter(extend, featureLayer.FeatureClass);
                            // With an envelope, the same clause is set on the spatial filter, so a
                            // feature must be both selected and inside the envelope.
                            queryFilter.WhereClause = extendQuery;
                        }
                        
                        // QuickHelper creates the layer named by path and selects on it the
                        // features matching the filter.
                        QuickHelper.ConvertToInternalFeatureLayer(m_geoprocessor, featureLayer.FeatureClass, path, queryFilter);
                    }
                    else if (extend == null)
                    {
                        // Without a selection or an extent the layer name is passed straight to the tool.
                        path = featureLayer.Name;
                    }
                    else
                    {
                        // Without a selection but with an extent, an in-memory layer holds the features
                        // inside the envelope.
                        path = featureLayer.Name + "_extent";
                        IQueryFilter extentFilter = GdbUtils.CreateSpatialFilter(extend, featureLayer.FeatureClass);
                        QuickHelper.ConvertToInternalFeatureLayer(m_geoprocessor, featureLayer.FeatureClass, path, extentFilter);
                    }
                       


                    var gp = new CheckGeometry
                    {
                        in_features = path,
                        out_table = checkResult
                    };
                    // Messages and the exception use the layer name, while the result table uses
                    // the dataset name.
                    progressBar.Message = string.Format(Common.Properties.Resources.CHECKING_GEOMETRY_FOR_FEATURE_CLASS,
                                                        featureLayer.Name);

                    using (var shared = progressBar.CreateShareCoverer())
                    {
                        m_geoprocessor.Execute(gp, shared);
                    }

                    // check results
                    var table = scratchWorkspace.OpenTable(checkResultsTableName);
                    // Each row in the result table is one problem the tool reported for this
                    // layer.
                    int rowCount = table.RowCount(null);
                    if (rowCount > 0)
                    {
                        // FeatureClassName is filled with the layer name here, not with a feature
                        // class name.
                        throw new FeatureClassGeometryIsInvalidException(
                            Common.Properties.Resources.FEATURE_CLASS_CONTAINS_CORRUPTED_GEOMETRIES_TEMPLATE,
                            featureLayer.Name, rowCount)
                        {
                            FeatureClassName = featureLayer.Name
                        };
                    }

                    // Only reached when the check found nothing, so the empty table is removed.
                    GdbUtils.DeleteTable(table);
                }
            }
        }
    }
}
