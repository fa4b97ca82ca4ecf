/*
 * Provides an interactive map tool that sketches a chain of new manholes joined by pipes and
 * writes that chain into the project network. OnClicked loads the Manhole and Pipe layers and
 * builds the map context, the snapping agent and a PipeNetwork sketch. Mouse moves drag the
 * sketch's floating point, and left clicks fix it as a manhole or, with a nonzero shift value, as
 * an intermediate pipe vertex. Backspace, Escape and Space undo, clear or finish the sketch.
 * Finishing replaces sketch manholes that lie near existing database manholes with references,
 * moves the touching pipe ends onto them and passes the result to the project network.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Extension.Network;
using FOG.Interfaces;
using FOG.Project.Network.Construction;

namespace Fog.Extension.Network.Design
{
	public abstract class NewPipeNetworkTool : FogMxTool
	{
	    /// <summary>
	    /// The Manhole and Pipe layer/class pairs are read from CurrentProject.Structure in
	    /// OnClicked and set to null in OnDeactivate. The classes supply the target spatial
	    /// references for projection and snapping.
	    /// </summary>
	    private IFeatureLayer m_manholesLayer;

		private IFeatureClass m_manholesClass;

        private IFeatureLayer m_pipesLayer;

        private IFeatureClass m_pipesClass;

	    private FogSnappingAgent m_snappingAgent;

		/// <summary>
		/// Created once per tool instance. Before each search for an existing database manhole it
		/// is given the structure, the tolerance and the map spatial reference.
		/// </summary>
		private readonly FogExistingManholeSnapper m_existingManholeSnapper;

	    /// <summary>
	    /// Assigned only in OnClicked. The mouse, key and double-click handlers return at once
	    /// while it is null, so nothing runs before the tool has been clicked.
	    /// </summary>
	    private MapCooperationContext m_mapContext;

	    private PipeNetwork m_pipeNetwork;

		public NewPipeNetworkTool()
		{
			CurrentCursor = Cursors.Cross;
			BitmapName = "Fog.Extension.Network.Design.res.NewPipeNetworkTool.bmp";
            ResetCaptionMessageTooltip();
			CommandName = "FOGDesign_NewPipeNetworkTool";
            m_existingManholeSnapper = new FogExistingManholeSnapper();
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(
                ProjectTypes.Unknown,
                Resources.NEW_PIPE_NETWORK_TOOL,
				Resources.NEW_PIPE_NETWORK_TOOL_TOOLTIP,
				Resources.NEW_PIPE_NETWORK_TOOL);
		}

	    /// <summary>
	    /// If any step throws, the error is shown as an unknown error, and fields assigned before
	    /// that step keep their new values.
	    /// </summary>
	    protected override void OnClicked()
	    {
	        try
	        {
                m_manholesLayer = CurrentProject.Structure["Manhole"].ESRIFeatureLayer;
                m_manholesClass = CurrentProject.Structure["Manhole"].ESRIFeatureClass;

                m_pipesLayer = CurrentProject.Structure["Pipe"].ESRIFeatureLayer;
                m_pipesClass = CurrentProject.Structure["Pipe"].ESRIFeatureClass;

		        m_mapContext = new MapCooperationContext(Context);

                m_mapContext.ManholeSymbol = GraphicalUtils.GetDefaultSymbol(m_manholesLayer);
                m_mapContext.PipeSymbol = GraphicalUtils.GetDefaultSymbol(m_pipesLayer);

                // The hit type is restricted to vertices, so the agent snaps to feature vertices
                // rather than to edges.
                m_snappingAgent = new FogSnappingAgent(Context)
                                      {
                                          HitType = esriGeometryHitPartType.esriGeometryPartVertex,
                                      };
                m_snappingAgent.InitializeSnapping(m_manholesClass);

                // The sketch keeps manhole points in the manhole class's spatial reference and
                // pipe points in the pipe class's. It reads the map spatial reference and draws
                // through m_mapContext.
                m_pipeNetwork = new PipeNetwork(
                    GdbUtils.GetSpatialReference(m_pipesClass),
                    GdbUtils.GetSpatialReference(m_manholesClass))
                    {MapContext = m_mapContext};
	        }
	        catch (Exception e)
	        {
	            Context.ShowUnknownErrorMessage(e);
	        }
	    }

	    /// <summary>
	    /// Enabled only when both structure elements exist, are feature classes with layers, and
	    /// the editor is editing the current project.
	    /// </summary>
	    protected override bool IsEnabled()
	    {
	        if (base.IsEnabled())
	        {
                IFogElement manholeElement = CurrentProject.Structure["Manhole"];
                IFogElement pipeElement = CurrentProject.Structure["Pipe"];
	            if (manholeElement != null && 
                    pipeElement != null && 
                    manholeElement.IsFeatureClass && 
                    pipeElement.IsFeatureClass &&
                    manholeElement.ESRIFeatureLayer != null &&
                    pipeElement.ESRIFeatureLayer != null)
	            {
	                return Extension.Editor.IsEditingCurrentProject;
	            }
	        }
	        return false;
	    }

	    /// <summary>
	    /// Clears the screen state first and then disposes the sketch and map context. Returning
	    /// true lets the tool deactivate.
	    /// </summary>
	    public override bool OnDeactivate()
	    {
            Context.DefaultMapContext.UpdateScreen();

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
		/// Only previews the point: the snapped point moves the floating manhole and pipe end, and
		/// nothing is submitted. Exceptions are discarded without a message.
		/// </summary>
		public override void OnMouseMove(int button, int shift, int x, int y)
		{
		    try
		    {
		        if (m_mapContext == null)
		        {
		            return;
		        }

                IPoint point = m_mapContext.GetMapPoint(x, y);

                // Snapping is re-initialised against the manholes class on every move before the
                // point is handed to SnapPoint. The same point object is used from here on.
                m_snappingAgent.InitializeSnapping(m_manholesClass);
                m_snappingAgent.SnapPoint(point);

                // A point within tolerance of a manhole already in the sketch is replaced by that
                // manhole's location, so the preview lands exactly on it.
                point = SnapToExistingNewManhole(point);

                m_pipeNetwork.MoveFloatingPoint(point);

                m_pipeNetwork.DrawNetwork(m_mapContext);   
		    }
            catch(Exception)
            {   
            }
		}

		public override void OnMouseDown(int button, int shift, int x, int y)
		{
            try
            {
                if (m_mapContext == null)
                {
                    return;
                }

                // Only button 1 adds points; any other button just redraws.
                if (button == 1) // left button
                {
                    IPoint point = m_mapContext.GetMapPoint(x, y);
                    m_snappingAgent.SnapPoint(point);

                    // значит мы вершину добавляем
                    SubmitFloatingPoint(point, shift != 0);
                }

                m_pipeNetwork.DrawNetwork(m_mapContext);
            }
            catch (Exception e)
            {
                Context.ShowErrorMessage(e.Message);
            }
		}

        /// <summary>
        /// Decides whether a click adds a manhole. Example: the sketch holds A, B and C and the
        /// user clicks on C again. Index 2 is found, the last-copy lookup also gives 2, which is
        /// ManholeCount-1, and the floating pipe has one segment.
        /// CanSubmitAsManholeIfLastEqualPointIs returns false and no zero-length pipe is added.
        /// Clicking on A instead gives lookup 0, which is not 2, so a reference to A is appended.
        /// </summary>
        private void SubmitFloatingPoint(IPoint mapPoint, bool isShift)
        {
            // Index of the first sketch manhole within snapping tolerance, or -1 when none is
            // close or the tolerance is unavailable.
            int existingManholeIndex = FindExistingManholeIndexForSnapping(mapPoint);

            // Latest sketch position that stands for that manhole: either the newest reference to
            // it or the manhole itself. It is -1 when nothing was hit.
            int existingManholeLastIndex = FindLastCopyOfExistingManholeIndex(existingManholeIndex);

            // загружаем обратно посчитанную точку в переменную
            mapPoint = SnapToExistingNewManhole(mapPoint, existingManholeIndex);

            // а дальше дважды сложно - сурово нужно проверить нужно ли добавлять очередной кончик в сеть
            // пример: был снапнут на существующий, второй раз поставил на нормальный - не должно быть
            // хвостика длиной в два нового объекта..
            
            m_pipeNetwork.MoveFloatingPoint(mapPoint);

            if (!isShift)
            {
                // при этом shift прерывает эту проверку!
                if (m_pipeNetwork.CanSubmitAsManholeIfLastEqualPointIs(existingManholeLastIndex))
                {
                    // A non-negative index makes the network store a reference to that sketch
                    // manhole instead of a new manhole.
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

            // The three handled keys share a single redraw at the end; other keys are ignored.
            if (keyCode == (int)Keys.Back || keyCode == (int)Keys.Escape || keyCode == (int)Keys.Space)
            {
                if (keyCode == (int)Keys.Back)
                {
                    m_pipeNetwork.RallbackLastPoint();
                }
                else if (keyCode == (int)Keys.Escape)
                {
                    m_pipeNetwork.DeleteAll();
                }
                else if (keyCode == Convert.ToInt32(Keys.Space))
                {
                    // Space finishes the sketch the same way a double click does.
                    OnDblClick();
                }
                
                m_pipeNetwork.DrawNetwork(m_mapContext);
            }
		}

		/// <summary>
		/// Builds the features from the sketch and then clears it in the finally block. This means
		/// every path, including the early returns and failures, leaves an empty sketch.
		/// </summary>
		public override void OnDblClick()
		{
            try
            {
                if (m_mapContext == null)
                {
                    return;
                }

                // Fewer than two manholes or no pipe ends here. The finally block still runs, so
                // the partial sketch is discarded.
                if (!m_pipeNetwork.EnoughToCreatePath)
                {
                    return;
                }

                // Requires exactly one more manhole than pipes, so that pipe i lies between
                // manhole i and manhole i+1.
                if (m_pipeNetwork.IsValid)
                {
                    IList<IManholeToCreate> manholes = m_pipeNetwork.GetResultantManholes();

                    IList<IPolyline> pipeGeometries = m_pipeNetwork.GetResultantPipes()
                                                                .Cast<IPipeToCreate>()
                                                                .Select(pipe => pipe.AsPolyline())
                                                                .ToList();

                    // Resnapping must come first, because the pipe correction only acts on entries
                    // that resnapping turned into IExistingManholeReference.
                    ResnapNewManholesToExistingOnes(manholes);
                    CorrectPipePositionsToRecentlyResnappedManholes(manholes, pipeGeometries);

                    FogNewNetworkPathSource pathSource = new FogNewNetworkPathSource
                        {
                            Manholes = manholes, 
                            PipeGeometries = pipeGeometries,
                        };

                    // The layers are refreshed only when the project network reports success.
                    if (CurrentProject.Structure.Network.CreatePipeNetwork(pathSource))
                    {
                        Context.DefaultMapContext.Refresh(m_manholesLayer);
                        Context.DefaultMapContext.Refresh(m_pipesLayer);
                    }
                }
            }
            catch (Exception e)
            {
                Context.ShowErrorMessage(e.Message);
            }
            finally
            {
                if (m_pipeNetwork != null)
                {
                    m_pipeNetwork.DeleteAll();
                }
            }
		}

	    /// <summary>
	    /// Replaces, in place, each sketch manhole that lies near an existing database manhole with
	    /// a reference to that manhole. The list is the sketch's own list, so the bound
	    /// ManholeCount equals manholes.Count.
	    /// </summary>
	    private void ResnapNewManholesToExistingOnes(IList<IManholeToCreate> manholes)
	    {
	        for (int manholeIndex = 0; manholeIndex < m_pipeNetwork.ManholeCount; manholeIndex++)
	        {
                // A copy is projected so the stored location stays in its own spatial reference.
                IPoint manholePoint =
                GeometryUtils.Project(
                    GeometryUtils.CreateCopy(manholes[manholeIndex].Location),
                    m_mapContext.MapSpatialReference);

	            IExistingManholeReference reference = FindSnappingExistingManhole(manholePoint);
	            if (reference != null)
	            {
	                manholes[manholeIndex] = reference;
	            }
	        }
	    }

	    /// <summary>
	    /// Moves pipe ends onto the database location of each resnapped manhole. The manhole at
	    /// index i touches pipe i-1 at its end and pipe i at its start.
	    /// </summary>
	    private void CorrectPipePositionsToRecentlyResnappedManholes(IList<IManholeToCreate> manholes, IList<IPolyline> pipeGeometries)
	    {
	        for (int index = 0; index < manholes.Count; index++)
	        {
	            if (manholes[index] is IExistingManholeReference)
	            {
	                IExistingManholeReference reference = (IExistingManholeReference)manholes[index];

	                if (reference.Location != null)
	                {
                        // The location is brought into the pipe class's spatial reference and
                        // calibrated to the map. A second copy is then made so the two pipes
                        // receive separate point objects.
                        IPoint manholePoint =
                            GeometryUtils.Project(
                                GeometryUtils.CreateCopy(reference.Location),
                                m_pipesClass);
                        GeometryUtils.Calibrate(manholePoint, m_mapContext.MapSpatialReference);

                        IPoint manholePointToUse = GeometryUtils.CreateCopy(manholePoint);

                        // мы меняем первый и второй кончики у линий
                        // у линии, ее начало находится на манхоле
                        // мы хотим связать это!
                        // поэтому если это первая или последняя в списке  - то  только с одной линией - или добавлением или с удалением ..
                        if (index > 0)
                        {
                            // Example: with manholes 0..2 and pipes 0..1, a resnapped manhole 1
                            // sets the end of pipe 0 and the start of pipe 1. Manhole 0 sets only
                            // the start of pipe 0, and manhole 2 sets only the end of pipe 1.
                            pipeGeometries[index - 1].ToPoint = manholePoint;
                        }

                        if (index < pipeGeometries.Count) // чтобы не вышло за рамки
                        {
                            pipeGeometries[index].FromPoint = manholePointToUse;
                        }
	                }
	            }
	        }
	    }

	    /// <summary>
	    /// Returns null whenever the snapping agent reports snapping as disabled. Otherwise it
	    /// configures the shared snapper and returns its match or lack of one.
	    /// </summary>
	    private IExistingManholeReference FindSnappingExistingManhole(IPoint currentManholePoint)
	    {
	        m_existingManholeSnapper.Structure = CurrentProject.Structure;

            if (!m_snappingAgent.IsSnappingEnabled())
            {
                return null;
            }

            // The tolerance is 1 in the point's units. For a geographic spatial reference, a
            // distance of 1 in the project's calculation spatial reference is converted to the
            // point's units instead.
            double newDistance = 1.0;
            if (currentManholePoint.SpatialReference is IGeographicCoordinateSystem)
            {
                newDistance = GeometryUtils.ProjectDistanaceToSpatialReferenceOfPoint(1, currentManholePoint, CurrentProject.Structure.CalculationSpatialReference);
            }

	        m_existingManholeSnapper.SnappingTolerance = newDistance;
	        m_existingManholeSnapper.MapSpatialReference = Context.FocusMap.SpatialReference;

            return m_existingManholeSnapper.FindSnappingExistingManhole(currentManholePoint);
	    }

	    private IPoint SnapToExistingNewManhole(IPoint point)
	    {
            int manholeIndex = FindExistingManholeIndexForSnapping(point);
            return SnapToExistingNewManhole(point, manholeIndex);
	    }

	    /// <summary>
	    /// Finds which sketch manhole the point falls on, using the snapping agent's tolerance
	    /// converted to map units.
	    /// </summary>
	    private int FindExistingManholeIndexForSnapping(IPoint point)
	    {
            IPoint snappingPoint = GeometryUtils.CreateCopy(point);
            
            GeometryUtils.Project(snappingPoint, m_manholesClass);

            double? snappingTolerance = m_snappingAgent.ProjectSnappingToleranceToMapUnits(snappingPoint);
            // A missing or non-positive tolerance turns off snapping to sketch manholes and yields
            // -1.
            if (snappingTolerance.HasValue && snappingTolerance > 0)
            {
                 return m_pipeNetwork.FindExistingManholeIndexForSnapping(point, snappingTolerance.Value);
            }

            return -1;
	    }

        /// <summary>
        /// An index of -1 leaves the point unchanged; otherwise it returns a copy of that manhole's
        /// location in the point's spatial reference.
        /// </summary>
        private IPoint SnapToExistingNewManhole(IPoint point, int manholeIndex)
	    {
            if (manholeIndex < 0)
            {
                return point;
            }

            return m_pipeNetwork.SnapToExistingManhole(point, manholeIndex);
	    }

        private int FindLastCopyOfExistingManholeIndex(int originalIndex)
        {
            return m_pipeNetwork.FindLastReferenceToExistingManholeIndex(originalIndex);
        }
	}
}
