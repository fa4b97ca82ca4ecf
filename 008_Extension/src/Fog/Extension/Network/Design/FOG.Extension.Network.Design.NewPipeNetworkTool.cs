/*
 * Digitizes a chain of manholes joined by pipes and creates it in the project's network.
 * Activating the tool caches the layers and builds a map context, a vertex snapping agent on
 * manholes and a PipeNetwork. These are released on deactivation. The cursor is snapped to
 * existing manhole vertices and then to manholes already in the chain. It moves a floating point
 * that is redrawn as a preview. Clicks submit manholes or, with a modifier, intermediate pipe
 * vertices, and keys undo, clear or finish. Finishing snaps the new manholes to existing ones,
 * moves the pipe ends to match, creates the features and clears the chain.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.Network.Construction;
using FOG.Common;
using FOG.Interfaces;
using System.Runtime.CompilerServices;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Design
{
    [Guid("53595ADF-002C-479e-A9A9-B5EF31796D82")] 
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Network.NewPipeNetworkTool")]
    public sealed class NewPipeNetworkTool : FogMxTool
    {
        private IFeatureLayer m_manholesLayer = null;
        private IFeatureClass m_manholesClass = null;
        private IFeatureLayer m_pipesLayer = null;
        private IFeatureClass m_pipesClass = null;
        /// <summary>
        /// Snaps cursor points to manhole vertices and converts pixel tolerance into map distance.
        /// </summary>
        private FogSnappingAgent m_snappingAgent = null;
        private readonly FogExistingManholeSnapper m_existingManholeSnapper;
        /// <summary>
        /// Null until OnClicked runs. The event handlers use it to tell whether the tool has been
        /// set up.
        /// </summary>
        private MapCooperationContext m_mapContext = null;

        private PipeNetwork m_pipeNetwork = null;

        public NewPipeNetworkTool()
        {
            this.CurrentCursor = System.Windows.Forms.Cursors.Cross;
            this.BitmapName = "FOG.Extension.Network.Design.res.NewPipeNetworkTool.bmp";
            
            this.ResetCategory();
            this.ResetCaptionMessageTooltip();
            
            base.m_commandName = "FOGDesign_NewPipeNetworkTool";

            m_existingManholeSnapper = new FogExistingManholeSnapper();
        }

        public override void ResetCaptionMessageTooltip()
        {
            this.SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.NEW_PIPE_NETWORK_TOOL);
            
        }
        /// <summary>
        /// A failure is shown as a message. Fields assigned before the failure keep their values.
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                m_manholesLayer = base.CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME].ESRIFeatureLayer;
                m_manholesClass = base.CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME].ESRIFeatureClass;

                m_pipesLayer = base.CurrentProject.Structure[StructureConstants.Pipes.ELEMENT_NAME].ESRIFeatureLayer;
                m_pipesClass = base.CurrentProject.Structure[StructureConstants.Pipes.ELEMENT_NAME].ESRIFeatureClass;

                m_mapContext = new MapCooperationContext(Context);

                m_mapContext.ManholeSymbol = FOG.Common.GraphicalUtils.GetDefaultSymbol(m_manholesLayer);
                m_mapContext.PipeSymbol = FOG.Common.GraphicalUtils.GetDefaultSymbol(m_pipesLayer);

                m_snappingAgent = new FogSnappingAgent(Context);
                // Snapping targets are limited to vertices of the manholes class.
                m_snappingAgent.HitType = esriGeometryHitPartType.esriGeometryPartVertex;
                m_snappingAgent.InitializeSnapping(m_manholesClass);

                m_pipeNetwork = new PipeNetwork(GdbUtils.GetSpatialReference( m_pipesClass), GdbUtils.GetSpatialReference(m_manholesClass)) 
                { 
                    MapContext = m_mapContext
                };

            }
            catch (Exception ex)
            {
                Context.ShowErrorMessage(ex.Message);
            }
        }
        protected override bool IsEnabled()
        {  
            if (base.IsEnabled())
            {
                IFogElement manholes = base.CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];
                IFogElement pipes = base.CurrentProject.Structure[StructureConstants.Pipes.ELEMENT_NAME];
                if (manholes != null && pipes != null && manholes.IsFeatureClass && pipes.IsFeatureClass 
                    && manholes.ESRIFeatureLayer != null && pipes.ESRIFeatureLayer != null)
                {
                    return base.Extension.Editor.IsEditingCurrentProject;
                }
            }
            return false;    
        }

        /// <summary>
        /// Releases snapping, the network and the symbols, and clears the cached layers and
        /// classes.
        /// </summary>
        public override bool OnDeactivate()
        {
            base.Context.DefaultMapContext.UpdateScreen();

            if (m_snappingAgent != null)
            {
                m_snappingAgent.DisposeSnapping();
            }
            m_snappingAgent = null;

            if (m_pipeNetwork != null)
            {
                m_pipeNetwork.Dispose();
            }
            if (m_mapContext != null)
            {
                m_mapContext.Dispose();
            }
            m_manholesLayer = null;
            m_manholesClass = null;
            m_pipesLayer = null;
            m_pipesClass = null;
            return true;
        }

        /// <summary>
        /// Preview only; exceptions are swallowed so that mouse tracking goes on.
        /// </summary>
        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            try
            {
                if (m_mapContext == null)
                {
                    return;
                }
                IPoint mouseLocation = m_mapContext.GetMapPoint(x, y);
                // The agent's return value is not used; the point itself is handed over for
                // adjustment.
                m_snappingAgent.SnapPoint(mouseLocation);
                // A second snap pulls the point onto a manhole already placed in the chain.
                mouseLocation = SnapToExistingNewManhole(mouseLocation);
                m_pipeNetwork.MoveFloatingPoint(mouseLocation);
            
                m_pipeNetwork.DrawNetwork(m_mapContext);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Only the left button submits a point, but the network is redrawn for any button.
        /// </summary>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                if (m_mapContext == null)
                {
                    return;
                }
                if (button == 1) //left mouse button
                {
                    IPoint mouseLocation = m_mapContext.GetMapPoint(x, y);
                    m_snappingAgent.SnapPoint(mouseLocation);
                    // Any nonzero modifier mask counts, not only Shift.
                    bool isShift = shift != 0;
                    this.SubmitFloatingPoint(mouseLocation, isShift);
                }
                m_pipeNetwork.DrawNetwork(m_mapContext);
            }
            catch (Exception ex)
            {
                Context.ShowErrorMessage(ex.Message);
            }
        }

        /// <param name="mapPoint">sample of point</param>
        /// <param name="isShift">true of shift state is pressed</param>
        private void SubmitFloatingPoint(IPoint mapPoint, bool isShift)
        {
            // Finds a chain manhole within tolerance, then maps its index to the last reference to
            // that same manhole. The first index snaps the point, and the second decides whether a
            // manhole may be submitted.
            int existingManholeIndex = FindExistingManholeIndexForSnapping(mapPoint);
            int existingManholeIndexFirstOccurrenceIndex = FindLastCopyOfExistingManholeIndex(existingManholeIndex);
            mapPoint = SnapToExistingNewManhole(mapPoint, existingManholeIndex);

            m_pipeNetwork.MoveFloatingPoint(mapPoint);
            // Without a modifier the point becomes a manhole, unless
            // CanSubmitAsManholeIfLastEqualPointIs rejects it. With a modifier it becomes a bend
            // in the pipe being drawn.
            if (!isShift) 
            {
                if (m_pipeNetwork.CanSubmitAsManholeIfLastEqualPointIs(existingManholeIndexFirstOccurrenceIndex))
                {
                    m_pipeNetwork.SubmitFloatingPointAsManhole(existingManholeIndex);
                }
            }
            else
            {
                m_pipeNetwork.SubmitFloatingPointAsIntermediateForFloatingPipe();
            }
        }
 
        public override void OnKeyDown(int keyCode, int shift)
        {
            if (m_mapContext == null)
            {
                return;
            }
            // All three keys redraw the network after acting.
            if (keyCode == (int)Keys.Back || keyCode == (int)Keys.Escape || keyCode == (int)Keys.Space) //backspace, escape and space
            {
                if (keyCode == (int)Keys.Back) //backspace
                {
                    m_pipeNetwork.RallbackLastPoint();
                }
                else if (keyCode == (int)Keys.Escape) //escape
                {
                    m_pipeNetwork.DeleteAll();
                }
                else if (keyCode == (int)Keys.Space)
                {
                    // Space finishes the chain the same way a double-click does.
                    this.OnDblClick();
                }
                m_pipeNetwork.DrawNetwork(m_mapContext);
            }

        }

        /// <summary>
        /// Finishes the chain. Nothing happens until the network reports enough points for a path.
        /// </summary>
        public override void OnDblClick()
        {
            try
            {
                if (m_mapContext == null)
                {
                    return;
                }

                if (!m_pipeNetwork.EnoughToCreatePath )
                {
                    return;// do nothing
                }

                // The floating location is projected into the map reference because
                // SubmitFloatingPoint expects map-coordinate input, like mouse points.
                IPoint mapPoint = GeometryUtils.Project(GeometryUtils.CreateCopy(m_pipeNetwork.FloatingManhole.Location), m_mapContext.MapSpatialReference);
                SubmitFloatingPoint(mapPoint, false); // ends with float manhole + any pipe always

                if (m_pipeNetwork.IsValid)
                {
                    IList<IManholeToCreate> manhomesToCreate = m_pipeNetwork.GetResultantManholes();
                    IEnumerable<IPipeToCreate> pipesToCreate = m_pipeNetwork.GetResultantPipes();
                    IList<ESRI.ArcGIS.Geometry.IPolyline> pipePolylines = pipesToCreate.Cast<IPipeToCreate>().Select(pipe => pipe.AsPolyline()).ToList();
                    // Resnapping must come first, because the pipe correction reads the
                    // existing-manhole locations it sets.
                    ResnapNewManholesToExistingOnes(manhomesToCreate);
                    CorrectPipePositionsToRecentlyResnappedManholes(manhomesToCreate, pipePolylines);
                    
                    FogNewNetworkPathSource pathSource = new FogNewNetworkPathSource
                    {
                        Manholes = manhomesToCreate,
                        PipeGeometries = pipePolylines
                    };
                    if (base.CurrentProject.Structure.Network.CreatePipeNetwork(pathSource))
                    {
                        if (m_manholesLayer != null && m_manholesLayer.Visible)
                        {
                            m_snappingAgent.UpdateSnappingCache(m_manholesClass);
                        }
                        Context.DefaultMapContext.Refresh(m_manholesLayer);
                        Context.DefaultMapContext.Refresh(m_pipesLayer);
                    }
                }
                // Clears the chain whether or not creation was valid or succeeded; only an
                // exception skips this.
                m_pipeNetwork.DeleteAll();
            }
            catch (Exception ex)
            {
                Context.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Replaces each new manhole that lies within snapping tolerance of an existing manhole
        /// with a reference to it. The loop runs to the network's ManholeCount, not to the list's
        /// count.
        /// </summary>
        private void ResnapNewManholesToExistingOnes(IList<IManholeToCreate> manholes)
        {
            for (int i = 0; i < m_pipeNetwork.ManholeCount; i++)
            {
                IManholeToCreate manhole = manholes[i];
                IPoint manholeLocation = GeometryUtils.Project(GeometryUtils.CreateCopy(manhole.Location), base.Context.FocusMap.SpatialReference);
                IExistingManholeReference existingManholeReference = FindSnappingExistingManhole(manholeLocation);
                
                if (existingManholeReference != null)
                {
                    manholes[i] = existingManholeReference;
                }
            }
        }

        /// <summary>
        /// Pipe i-1 ends and pipe i starts at manhole i. With manholes M0, M1 and M2, pipes P0 (M0
        /// to M1) and P1 (M1 to M2), and an existing M1, P0.ToPoint and P1.FromPoint move to M1.
        /// </summary>
        private void CorrectPipePositionsToRecentlyResnappedManholes(IList<IManholeToCreate> manholes, IList<IPolyline> pipeGeometries)
        {
            for (int i = 0; i < manholes.Count; i++)
            {
                if (manholes[i] is IExistingManholeReference)
                {
                    IExistingManholeReference existingManhole = (IExistingManholeReference)manholes[i];
                    if(existingManhole.Location != null)
                    {
                        IPoint projectedLocation = GeometryUtils.Project(GeometryUtils.CreateCopy(existingManhole.Location), m_pipesClass);
                        GeometryUtils.Calibrate(projectedLocation, m_mapContext.MapSpatialReference);
                        // A separate copy is made so the two adjacent pipes do not share one point
                        // object.
                        IPoint copyOfProjectedLocation = GeometryUtils.CreateCopy(projectedLocation);
                        if (i > 0)
                        {
                            pipeGeometries[i - 1].ToPoint = projectedLocation;
                        }
                        if (i < pipeGeometries.Count)
                        {
                            pipeGeometries[i].FromPoint = copyOfProjectedLocation;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The tolerance comes from the snapping agent for this point, so it follows the current
        /// zoom.
        /// </summary>
        private IExistingManholeReference FindSnappingExistingManhole(IPoint currentManholePoint)
        {
            m_existingManholeSnapper.Structure = base.CurrentProject.Structure;
            m_existingManholeSnapper.SnappingTolerance = m_snappingAgent.ProjectSnappingTolerance(currentManholePoint);
            m_existingManholeSnapper.MapSpatialReference = Context.FocusMap.SpatialReference;
            return m_existingManholeSnapper.FindSnappingExistingManhole(currentManholePoint);
        }

        private IPoint SnapToExistingNewManhole(IPoint point)
        {
            int index = FindExistingManholeIndexForSnapping(point);
            return SnapToExistingNewManhole(point, index);            
        }

        /// <summary>
        /// Returns the index of a chain manhole within tolerance of the point. A zero or negative
        /// tolerance gives -1, meaning no match.
        /// </summary>
        private int FindExistingManholeIndexForSnapping(IPoint point)
        {
            IPoint modelLocationOfManhole = GeometryUtils.CreateCopy(point);
            GeometryUtils.Calibrate(modelLocationOfManhole, m_manholesClass);
            // The tolerance is measured on a copy brought into the manholes class reference. The
            // network search still receives the original point.
            double tolerance = m_snappingAgent.ProjectSnappingTolerance(modelLocationOfManhole);

            if (tolerance > 0)
            {
                return m_pipeNetwork.FindExistingManholeIndexForSnapping(point, tolerance);
            }
            return -1;
        }
        private int FindLastCopyOfExistingManholeIndex(int originalIndex)
        {
            return m_pipeNetwork.FindLastReferenceToExistingManholeIndex(originalIndex);
        }

        /// <summary>
        /// A negative index leaves the point unchanged.
        /// </summary>
        private IPoint SnapToExistingNewManhole(IPoint point, int manholeIndex)
        {
            if (manholeIndex < 0)
            {
                return point;
            }

            return m_pipeNetwork.SnapToExistingManhole(point, manholeIndex);
        }
    }
}
