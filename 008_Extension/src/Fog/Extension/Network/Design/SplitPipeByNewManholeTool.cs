/*
 * Map tool that inserts a new manhole on a pipe and splits the pipe at that point. OnClicked
 * caches the Manhole and Pipe elements, the manhole layer's default symbol and a snapping agent
 * set up on the pipe feature class. OnMouseMove snaps the cursor and previews the manhole symbol
 * wherever a pipe would be split. OnMouseDown rejects points within one meter of a pipe end;
 * otherwise it creates the manhole and splits the pipe in one workspace edit operation.
 * OnDeactivate clears that state, so the mouse handlers depend on OnClicked having run first.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using Fog.Extension.Impl;
using FOG.Extension.Properties;

namespace Fog.Extension.Network.Design
{
    public abstract class SplitPipeByNewManholeTool : FogMxTool
    {
        /// <summary>
        /// The default symbol of the manhole feature layer, used only to draw the hover preview in
        /// OnMouseMove.
        /// </summary>
        private ISymbol m_defaultManholeSymbol;
        /// <summary>
        /// The cached "Manhole" element; snapped points are projected into its spatial reference
        /// before they are checked and used.
        /// </summary>
        private IFogElement m_manholeElement;
        /// <summary>
        /// The cached "Pipe" element, whose feature class is both the snapping target and the class
        /// searched for pipes to split.
        /// </summary>
        private IFogElement m_pipeElement;
        /// <summary>
        /// Snaps map points onto pipes; it is created in OnClicked and disposed in OnDeactivate.
        /// </summary>
        private FogSnappingAgent m_pipeSnappingAgent;
        
        /// <summary>
        /// HasPipeEndPointNearby buffers the click point by this distance, and a pipe whose start
        /// or end falls inside that buffer blocks the insertion.
        /// </summary>
        private const double MIN_VALID_END_POINT_DISTANCE = 1.0; // = 1 m (convert this value to the proper unit based on the pipe's "srcuol")

        
        public SplitPipeByNewManholeTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = @"Fog.Extension.Network.Design.res.SplitPipeByNewManholeTool.bmp";

            ResetCaptionMessageTooltip();
            CommandName = @"FOGDesign_SplitPipeByNewManholeTool";
        }
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                     Resources.INSERT_NEW_MANHOLE_AND_SPLIT_PIPE_COMMAND,
                                     Resources.INSERT_NEW_MANHOLE_AND_SPLIT_PIPE_TOOLTIP,
                                     Resources.INSERT_NEW_MANHOLE_AND_SPLIT_PIPE_COMMAND);
        }

        /// <summary>
        /// The tool is enabled only when the base checks pass, the current project is being edited,
        /// and both the Manhole and Pipe elements exist with a feature class and a feature layer
        /// each; OnClicked and the mouse handlers use all of these.
        /// </summary>
        protected override bool IsEnabled()
        {
            if (base.IsEnabled())
            {
                if (Extension.Editor.IsEditingCurrentProject)
                {
                    IFogProject project = CurrentProject;
                    IFogElement pipeElement = project.Structure[@"Pipe"];
                    IFogElement manholeElement = project.Structure[@"Manhole"];

                    if (manholeElement != null &&
                        pipeElement != null &&
                        manholeElement.ESRIFeatureClass != null &&
                        pipeElement.ESRIFeatureClass != null &&
                        manholeElement.ESRIFeatureLayer != null &&
                        pipeElement.ESRIFeatureLayer != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        protected override void OnClicked()
        {
            // This caches everything the mouse handlers need; the fields stay null until it runs
            // and are cleared again on deactivation.
            m_manholeElement = CurrentProject.Structure[@"Manhole"];
            m_defaultManholeSymbol = GraphicalUtils.GetDefaultSymbol(m_manholeElement.ESRIFeatureLayer);

            m_pipeElement = CurrentProject.Structure[@"Pipe"];            
            // Boundary hits let the agent snap anywhere along a pipe line, not only to its
            // vertices.
            m_pipeSnappingAgent = new FogSnappingAgent(Context)
                                  {
                                      HitType = esriGeometryHitPartType.esriGeometryPartBoundary
                                  };
            m_pipeSnappingAgent.InitializeSnapping(m_pipeElement.ESRIFeatureClass);
        }

        public override bool OnDeactivate()
        {
            // Cleanup runs only when the base class allows deactivation; otherwise the tool keeps
            // its cached state and returns false.
            if (base.OnDeactivate())
            {
                // When changing the cursor (from the split one) it remains the split cursor 
                // unless refreshing/re-drawing.
                // Maybe in Editor extension it is resolved but here, deactivating this tool 
                // should do the trick. ("Context.DefaultMapContext.UpdateScreen();")
                
                Context.DefaultMapContext.UpdateScreen();

                m_pipeSnappingAgent?.DisposeSnapping();
                m_defaultManholeSymbol = null;
                m_manholeElement = null;
                m_pipeElement = null;
                m_pipeSnappingAgent = null;
                return true;
            }
            return false;
        }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            base.OnMouseDown(button, shift, x, y);
            
            // Screen pixels are converted to a map point, which SnapPoint moves onto a nearby
            // pipe; when it returns false, the click is ignored.
            IPoint mapPoint = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);

            if (!m_pipeSnappingAgent.SnapPoint(mapPoint))
                return; // Nothing to do.

            Context.DefaultMapContext.UpdateScreen();
            
            // The snapped point is copied into the manhole layer's spatial reference, then
            // calibrated there.
            IPoint potentialManholePoint = GeometryUtils.CopyAndProject(mapPoint, m_manholeElement.ESRISpatialReference);
            GeometryUtils.Calibrate(potentialManholePoint, m_manholeElement.ESRISpatialReference);

            // Declared outside the try so the catch can abort an operation that has started; it
            // stays null when the point is rejected.
            FogWorkspaceEditingOperation editingOperation = null;
            try
            {
                // Can not add a new manhole too close to an existing pipe's end.
                if (HasPipeEndPointNearby(potentialManholePoint, MIN_VALID_END_POINT_DISTANCE))
                {
                    Context.ShowWarningMessage(FOG.Common.Properties.Resources.NEW_MANHOLE_IS_TOO_CLOSE_TO_PIPE_END);
                }
                else
                {
                    // Creating the manhole and splitting the pipe share one edit operation, which
                    // is stopped with the command caption text, so together they form a single
                    // edit.
                    editingOperation = FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);
                    editingOperation.StartEditing();

                    Perform(potentialManholePoint);

                    editingOperation.StopEditing(Resources.INSERT_NEW_MANHOLE_AND_SPLIT_PIPE_COMMAND);
                }
                // Refresh and the cache update run after both the warning and a successful edit,
                // but they are skipped when an exception occurs.
                Context.DefaultMapContext.Refresh();
                Context.DefaultMapContext.UpdateMapCacheIfRequired();
            }
            catch (Exception ex)
            {
                // Any exception aborts the started edit operation; NotApplicableDataException then
                // becomes an information message, and anything else the unknown-error dialog.
                editingOperation?.AbortEditing();

                if (ex is FOG.Project.NotApplicableDataException)
                {
                    Context.ShowInfoMessage(ex.Message);
                }
                else
                {
                    Context.ShowUnknownErrorMessage(ex);
                }
            }
        }

        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            base.OnMouseMove(button, shift, x, y);
            
            // This is created in order to "refresh"/"repaint" the map image to 
            // avoid the mouse cursor's "leftover-drawings" on it.
            Context.DefaultMapContext.UpdateScreen();

            // Preview path: the point is snapped, projected and calibrated exactly as in
            // OnMouseDown, and the symbol is drawn at the map-space point only when a pipe
            // intersects the calibrated point.
            IPoint mapPoint = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);

            if (m_pipeSnappingAgent.SnapPoint(mapPoint))
            {
                IPoint toSplitPoint = GeometryUtils.CopyAndProject(mapPoint, m_manholeElement.ESRISpatialReference);
                GeometryUtils.Calibrate(toSplitPoint, m_manholeElement.ESRISpatialReference);
                
                if (FindPipeToSplit(toSplitPoint) >= 0) // Found a pipe to split.
                {
                    Context.DefaultMapContext.DrawGeometry(mapPoint, m_defaultManholeSymbol);
                }
            }
        }
        
        /// <summary>
        /// Returns true when any pipe that intersects a buffer around the point has its FromPoint
        /// or ToPoint inside that buffer. Example: with 1 m and a pipe ending 0.4 m from the click,
        /// Disjoint is false and insertion is refused; a pipe passing through with both ends 5 m
        /// away does not count.
        /// </summary>
        private bool HasPipeEndPointNearby(IPoint potentialManholePoint, double distanceInMeter)
        {
            ISpatialFilter spatialFilter = null;
            try
            {
                IPoint potentialManholePointProjected = GeometryUtils.CopyAndProject(potentialManholePoint,
                                                                                     m_pipeElement.ESRISpatialReference);
                
                double distance = CommonUtils.ConvertMetersToSpatialReferenceUnits(distanceInMeter,
                                                                                   m_pipeElement.ESRISpatialReference);
                
                // Buffer yields a polygon around the point with the converted distance as its
                // radius; the same polygon serves as the search geometry and as the containment
                // test below.
                IGeometry potentialManholePointEnvelope = ((ITopologicalOperator) potentialManholePointProjected).Buffer(distance);

                spatialFilter = GdbUtils.CreateSpatialFilter(string.Empty, 
                                                             string.Empty, 
                                                             potentialManholePointEnvelope, 
                                                             m_pipeElement.Fields.ShapeFieldName, 
                                                             esriSpatialRelEnum.esriSpatialRelIntersects);

                // The spatial filter only preselects pipes that touch the buffer; the end-point
                // test below makes the decision.
                using (FOGCursor featureCursor = FOGCursor.MakeSearchCursor(m_pipeElement.ESRIFeatureClass, spatialFilter, recycling: true))
                {
                    IRelationalOperator potentialManholePointEnvelopeOp = potentialManholePointEnvelope as IRelationalOperator;

                    foreach (IFeature feature in featureCursor.Features)
                    {
                        IPolyline pipeShape = feature.Shape as IPolyline;

                        if (pipeShape != null)
                        {
                            if (!potentialManholePointEnvelopeOp.Disjoint(pipeShape.FromPoint) || 
                                !potentialManholePointEnvelopeOp.Disjoint(pipeShape.ToPoint))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The filter is released in finally, which also covers the early return from
                // inside the loop.
                CommonUtils.ReleaseComObject(spatialFilter);
            }

            return false;
        }

        /// <summary>
        /// The pipe under the point is found again at click time; when no pipe intersects it,
        /// nothing is created, so a manhole is never added without a split.
        /// </summary>
        private void Perform(IPoint splitPoint)
        {
            int pipeId = FindPipeToSplit(splitPoint);
            if (pipeId < 0)
                return;

            var manholeId = CurrentProject.Structure.Network.CreateManholeUnsafe(splitPoint);
            CurrentProject.Structure.Network.SplitPipeByManhole(pipeId, manholeId);
        }

        /// <summary>
        /// Returns the OID of the first pipe that intersects the point after projection into the
        /// pipe spatial reference, or -1 when none does; with several matches, the cursor order
        /// decides which one is returned.
        /// </summary>
        private int FindPipeToSplit(IPoint splitPoint)
        {
            int pipeId = -1;
            IPoint pipeSplitPoint = GeometryUtils.CopyAndProject(splitPoint, m_pipeElement.ESRISpatialReference);
            IQueryFilter spatialFilter = GdbUtils.CreateSpatialFilter(string.Empty, 
                                                                      string.Empty, 
                                                                      pipeSplitPoint, 
                                                                      m_pipeElement.Fields.ShapeFieldName,
                                                                      esriSpatialRelEnum.esriSpatialRelIntersects);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(m_pipeElement.ESRIFeatureClass, spatialFilter, recycling: true))
            {
                if (cursor.GetNext())
                {
                    pipeId = cursor.CurrentFeature.OID;
                }
            }

            CommonUtils.ReleaseComObjects(spatialFilter, pipeSplitPoint);
            return pipeId;
        }
    }
}
