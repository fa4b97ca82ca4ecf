/*
 * Simplifies polyline and polygon features by running a Douglas-Peucker reduction on each part,
 * dropping parts left with too few points, then simplifying the result and writing it back through
 * an update cursor. The interactive path runs from Simplify through the options dialog into
 * SimplifyFeatureLayerWithinWorkspaceOperation, which wraps SimplifyFeatureLayer in a workspace
 * edit operation and a progress dialog and aborts the edit if anything throws.
 * SimplifyFeatureClass is a dialog-free entry that can first collect coordinates occurring more
 * than once in the class and pass them to the reduction as points to keep. A feature whose shape
 * ends up null or empty is deleted instead of updated.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    public class SimplifyTool
    {
        private readonly IFogStructure m_structure;
        private readonly ApplicationContext m_appContext;

        public SimplifyTool(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(structure.Application);
        }

        public void Simplify()
        {
            IFeatureLayer featureLayer = null;
            // The -1 starting value, together with the check below, means no editing starts unless
            // the dialog supplies a positive distance.
            double generalizationDistance = -1;
            bool applyOnSelectionOnly = false;



            using (SimplifyGeometriesForm form = new SimplifyGeometriesForm(m_structure))
            {
                // Any result other than OK returns before anything is edited; the chosen values
                // are copied out before the form is disposed.
                if (form.ShowDialog(m_appContext.ApplicationWnd) != System.Windows.Forms.DialogResult.OK) return;
                featureLayer = form.FeatureLayer;
                generalizationDistance = form.GeneralizationDistance;
                applyOnSelectionOnly = form.ApplyOnSelectionOnly;
            }


            // A missing layer or a distance of zero or less ends the command without any message.
            if (featureLayer != null && generalizationDistance > 0)
            {
                using (new WaitCursorHelper().Start(false))
                {
                    SimplifyFeatureLayerWithinWorkspaceOperation(featureLayer, generalizationDistance, applyOnSelectionOnly);
                }
            }
        }

        private void SimplifyFeatureLayerWithinWorkspaceOperation(IFeatureLayer featureLayer, double generalizationLength, bool applyOnSelectionOnly)
        {
            // Edits happen between StartEditing and StopEditing. On any exception the operation is
            // aborted and the exception rethrown, so StopEditing and the map refresh below run
            // only after a successful pass.
            FogWorkspaceEditingOperation editingOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
            editingOperation.StartEditing();
            try
            {
                using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
                {
                    this.SimplifyFeatureLayer(featureLayer, generalizationLength, applyOnSelectionOnly, progressBar);
                }
            }
            catch (Exception)
            {
                editingOperation.AbortEditing();
                throw;
            }
            editingOperation.StopEditing(Resources.SIMPLIFY_POLGONS);

            // The cast assumes the application document is an ArcMap document; the contents and
            // active view are refreshed so the changed geometries show.
            var mxDoc = (ESRI.ArcGIS.ArcMapUI.IMxDocument)m_structure.Application.Document;
            mxDoc.UpdateContents();
            mxDoc.ActiveView.Refresh();
        }

        public void SimplifyFeatureLayer(IFeatureLayer featureLayer, double generalizationLength, bool applyOnSelectionOnly, IFogProgressBar progressBar)
        {

            // This count sets the progress bar length: the layer's selection count, or every
            // feature in the class when the null filter is used.
            int numberOfFeatures = applyOnSelectionOnly ? featureLayer.GetSelectedFeatureCount() : featureLayer.FeatureClass.FeatureCount(null);
            progressBar.Initialize(Resources.SIMPLIFY_POLGONS, numberOfFeatures);

            var shapeType = featureLayer.FeatureClass.ShapeType;
            var supportedGeometryTypes = new esriGeometryType[] { esriGeometryType.esriGeometryPolyline, esriGeometryType.esriGeometryPolygon };
            // Only polyline and polygon classes pass; any other shape type throws a
            // FogValidationException after the progress bar has already been initialized.
            if (!supportedGeometryTypes.Contains(shapeType))
                throw new FogValidationException(Resources.TOOL_ONLY_APPLICABLE_FOR_POLYGONS_AND_POLYLINES);

            using (FOGCursor updateCursor = applyOnSelectionOnly ? FOGCursor.MakeUpdateCursor(featureLayer, null, CursorOptions.Selected) :
                                                                    FOGCursor.MakeUpdateCursor(featureLayer.FeatureClass, null))
            {
                SimplifyFeatures(updateCursor, generalizationLength, progressBar);
            }

        }

        public void SimplifyFeatureClass(IFeatureClass featureClass, double generalizationLength, bool conserveDuplicatePoints, IFogProgressBar progressBar)
        {
            var shapeType = featureClass.ShapeType;
            var supportedGeometryTypes = new esriGeometryType[] { esriGeometryType.esriGeometryPolyline, esriGeometryType.esriGeometryPolygon };
            if (!supportedGeometryTypes.Contains(shapeType))
                throw new FogValidationException(Resources.TOOL_ONLY_APPLICABLE_FOR_POLYGONS_AND_POLYLINES);

            progressBar.Initialize(Resources.SIMPLIFY_POLGONS, featureClass.FeatureCount(null));
            // The set stays null when duplicates are not conserved, so the reduction receives no
            // points to keep.
            HashSet<Point2D> duplicatePoints = null;
            if (conserveDuplicatePoints)
            {
                duplicatePoints = GetDuplicatePoints(featureClass);
            }
            using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(featureClass, null))
            {

                SimplifyFeatures(updateCursor, generalizationLength, progressBar, duplicatePoints);
            }

        }


        private void SimplifyFeatures(FOGCursor updateCursor, double generalizationLength, IFogProgressBar progressBar,
            HashSet<Point2D> pointsToConserve = null)
        {
            foreach (IFeature feature in updateCursor.Features)
            {
                // Working on ShapeCopy lets parts be reduced and removed freely; the result only
                // reaches the feature when it is assigned back to Shape below.
                IGeometryCollection geoCollection = (IGeometryCollection)feature.ShapeCopy;
                List<int> removalIndices = new List<int>();
                for (int i = 0; i < geoCollection.GeometryCount; i++)
                {
                    IPointCollection points = (IPointCollection)geoCollection.Geometry[i];
                    DouglasPeucker.DouglasPeuckerReduction(points, generalizationLength, pointsToConserve);
                    // A ring needs at least 3 points and a path at least 2; for example, a ring
                    // reduced to 2 points is marked for removal.
                    int minimumPoints = (points is IRing) ? 3 : 2;

                    if (points.PointCount < minimumPoints)
                    {
                        removalIndices.Add(i);
                    }
                }

                // Parts are removed from the highest index down so earlier indices stay valid;
                // with marked indices 1 and 3, removing 3 first leaves index 1 still pointing at
                // the right part.
                for (int i = removalIndices.Count - 1; i >= 0; i--)
                {
                    int removalIndex = removalIndices[i];
                    geoCollection.RemoveGeometries(removalIndex, 1);
                }

                GeometryUtils.Simplify((IGeometry)geoCollection, true);

                feature.Shape = (IGeometry)geoCollection;
                // If every part was removed or simplification left nothing, the row is deleted
                // rather than stored with an empty shape.
                if(GeometryUtils.IsNullOrEmpty(feature.Shape))
                {
                    updateCursor.DeleteCurrent();
                }
                else
                {
                    updateCursor.UpdateCurrent();
                }
                // The bar advances once per feature, whether it was updated or deleted.
                progressBar.Step();
            }
        }

        /// <summary>
        /// Counts every vertex of every feature by its X and Y, keyed by Point2D, and returns the
        /// coordinates seen more than once, within one feature or across features. In a closed ring
        /// the start point also appears as the end point, so it counts twice and is returned.
        /// </summary>
        private HashSet<Point2D> GetDuplicatePoints(IFeatureClass featureClass)
        {
            var pointCounts = new Dictionary<Point2D, int>();
            using (var searchCursor = FOGCursor.MakeSearchCursor(featureClass,null, true))
            {
                foreach (IFeature feature in searchCursor.Features)
                {
                    var polyline = (IPointCollection)feature.Shape;
                    for (int i = 0; i < polyline.PointCount; i++)
                    {
                        var point = polyline.Point[i];
                        var fogPoint = new Point2D(point.X,point.Y);
                        if (!pointCounts.ContainsKey(fogPoint))
                        {
                            pointCounts[fogPoint] = 1;
                        }
                        else
                        {
                            pointCounts[fogPoint]++;
                        }
                    }

                }
            }

            var duplicatePoints = new HashSet<Point2D>();
            foreach (var pointCount in pointCounts)
            {
                if (pointCount.Value > 1)
                {
                    duplicatePoints.Add(pointCount.Key);
                }
            }

            return duplicatePoints;
        }

    }
}
