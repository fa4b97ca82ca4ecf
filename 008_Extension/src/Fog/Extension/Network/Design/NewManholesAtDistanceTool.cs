/*
 * Builds new manholes, and optionally pipes joining them, at a fixed distance from an existing
 * manhole, in two stages. While m_mapSelection holds a rectangle selection, a dragged rectangle
 * reaches OnStopSelect, which picks the start manhole, asks for the distance and options, clears
 * the selection and seeds a PipeNetwork with that manhole. While m_mapSelection is null, mouse
 * moves preview a point at the entered distance toward the cursor, and a click submits it, saves
 * the result through the project's network and restores the rectangle selection. Escape, a
 * cancelled dialog or deactivation dispose the PipeNetwork, the state all these handlers share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Extension.Network;
using FOG.Extension.Network.Design;
using FOG.Interfaces;
using FOG.Project.Network.Construction;

using Fog.Extension.Impl;
using Fog.Extension.Network;
using FOG.Extension.Properties;

namespace Fog.Extension.Network.Design
{
    /// <summary>
    /// This tool serves for creating sequence of new manholes with
    /// given distance between them.
    /// </summary>
    public abstract class NewManholesAtDistanceTool : FogMxTool
    {
        #region constants
        /// <summary>
        /// Snapping radius in screen pixels; ProjectSnappingTolerance turns it into map units
        /// around each clicked point.
        /// </summary>
        private const int TOLERANCE = 20;
        #endregion

        #region fields
        private IFeatureLayer m_manholesLayer;
        private IFeatureClass m_manholesClass;

        private IFeatureLayer m_pipesLayer;
        private IFeatureClass m_pipesClass;

        /// <summary>
        /// Pending network being drawn; it is set when the dialog is accepted and disposed after
        /// the next submitted click, on Escape or on deactivation, and OnMouseMove skips drawing
        /// while it is null.
        /// </summary>
        private PipeNetwork m_pipeNetwork;
        /// <summary>
        /// Holds the preview symbols for manholes and pipes; built in OnClicked and handed to each
        /// new PipeNetwork for drawing.
        /// </summary>
        private MapCooperationContext m_mapContext;

        /// <summary>
        /// Distance entered in the dialog; zero until a dialog is accepted and reset to zero on
        /// deactivation, and OnMouseMove draws nothing while it is zero.
        /// </summary>
        private double m_distance;
        /// <summary>
        /// These dialog options are kept between runs so the next dialog opens with the last
        /// choices; deactivation resets m_drawPipe to true but leaves m_copyManholeAttributes as it
        /// was.
        /// </summary>
        private bool m_drawPipe = true;
        private bool m_copyManholeAttributes = true;
        /// <summary>
        /// True while a click is being handled, including while the yes/no question is open, so
        /// OnKeyDown ignores Escape during that time.
        /// </summary>
        private bool m_clicked;

        /// <summary>
        /// Created once and given the structure, tolerance and map reference again before every
        /// lookup.
        /// </summary>
        private readonly FogExistingManholeSnapper m_existingManholeSnapper;
        #endregion

        #region construction
        /// <summary>
        /// Constructs new instance of NewManholesAtDistanceTool.
        /// </summary>
        public NewManholesAtDistanceTool()
        {
            this.CurrentCursor = Cursors.Cross;
            this.BitmapName = "Fog.Extension.Network.Design.res.NewManholesAtDistanceTool.bmp";
            this.ResetCaptionMessageTooltip();
            this.CommandName = "FOGDesign_NewManholesAtDistanceTool";

            m_existingManholeSnapper = new FogExistingManholeSnapper();
        }

        /// <summary>
        /// Sets tool captions according to proper Fog language resources.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            this.SetCaptionMessageTooltip(ProjectTypes.Unknown, 
                Resources.NEW_MANHOLES_AT_DISTANCE_TOOL,
                Resources.NEW_MANHOLES_AT_DISTANCE_TOOL_TOOLTIP,
                Resources.NEW_MANHOLES_AT_DISTANCE_TOOL);
        }
        #endregion

        #region FogMxTool methods
        /// <summary>
        /// Initializes graphic tools.
        /// </summary>
        protected override void OnClicked()
        {
            // Starting with a rectangle selection puts the tool in its first stage, where
            // OnMouseDown leaves clicks to the base class and OnStopSelect receives the rectangle.
            base.m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);

            m_manholesLayer = this.CurrentProject.Structure["Manhole"].ESRIFeatureLayer;
            m_manholesClass = this.CurrentProject.Structure["Manhole"].ESRIFeatureClass;

            m_pipesLayer = this.CurrentProject.Structure["Pipe"].ESRIFeatureLayer;
            m_pipesClass = this.CurrentProject.Structure["Pipe"].ESRIFeatureClass;

            m_mapContext = new MapCooperationContext(this.Context);

            m_mapContext.ManholeSymbol = GraphicalUtils.GetDefaultSymbol(m_manholesLayer);
            m_mapContext.PipeSymbol = GraphicalUtils.GetDefaultSymbol(m_pipesLayer);
        }

        /// <summary>
        /// Unsets all fields.
        /// </summary>
        public override bool OnDeactivate()
        {
            // Discards any unfinished network; zeroing the distance below keeps OnMouseMove from
            // drawing until a new dialog is accepted.
            DisposePipeNetwork();

            m_distance = 0;

            m_drawPipe = true;

            Context.DefaultMapContext.UpdateScreen();

            return true;
        }

        /// <summary>
        /// For checking if the tool can work, including to check if editing Fog project
        /// is enabled.
        /// </summary>
        /// <returns></returns>
        protected override bool IsEnabled()
        {
            if (base.IsEnabled())
            {
                IFogStructure structure = this.CurrentProject.Structure;
            
                // The && chain checks each element for null before its class and layer are read;
                // OnClicked and the drawing code need both classes and both layers.
                if (structure["Manhole"] != null &&
                    structure["Pipe"] != null &&
                    structure["Manhole"].ESRIFeatureClass != null &&
                    structure["Pipe"].ESRIFeatureClass != null &&
                    structure["Manhole"].ESRIFeatureLayer != null &&
                    structure["Pipe"].ESRIFeatureLayer != null)
                {
                    return this.Extension.Editor.IsEditingCurrentProject;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Starts drawing pipe - if clicked on the first manhole (it starts at manhole)
        /// or finishes drawing pipe on second manhole, creates new manholes and pipes according
        /// to the 'distance' property and persists on the FeatureClass-es,
        /// undo-redo mechanism included.
        /// </summary>
        /// <param name="button"></param>
        /// <param name="shift"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                base.OnMouseDown(button, shift, x, y);

                //first click: ask for distance, start drawing pipe
                if (base.m_mapSelection != null)
                {
                    // In the selection stage the click is left to the base class; the start
                    // manhole arrives later in OnStopSelect.
                    return;
                }

                try
                {
                    // Set before any dialog can open, so Escape is ignored until the outer finally
                    // clears it.
                    m_clicked = true;
                    // The click position is not used as is: it becomes the point at the entered
                    // distance from the last manhole in the direction of the cursor, the same
                    // point the preview shows.
                    IPoint snappedManholePoint = ToPointAtDistance(x, y);

                    if (null != FindSnappingExistingManhole(snappedManholePoint))
                    {
                        // Answering No returns before the inner try, so the network and the
                        // drawing stage stay active and the user can click somewhere else.
                        if (DialogResult.No == Context.ShowYesNoQuestion(FOG.Common.Properties.Resources.DO_YOU_WANT_TO_CREATE_MANHOLE_NEAR_EXISTING))
                        {
                            return;
                        }
                    }

                    try
                    {
                        //second click: finish creating network, persist features
                        SubmitFloatingPoint(snappedManholePoint);
                        // An invalid network, or one holding only the start manhole (count 1), is
                        // discarded without saving anything.
                        if (m_pipeNetwork.IsValid)
                        {
                            if (m_pipeNetwork.ManholeCount > 1)
                            {
                                IList<IManholeToCreate> resultantManholes = m_pipeNetwork.GetResultantManholes();
                                // Each resultant pipe is turned into its polyline geometry for the
                                // network source.
                                IList<IPolyline> resultantRoutes = m_pipeNetwork.GetResultantPipes().Cast<IPipeToCreate>().Select<IPipeToCreate, IPolyline>(
                                    delegate(IPipeToCreate pipe) { return pipe.AsPolyline(); }).ToList();

                                // Only the first resultant manhole can supply attributes, and only
                                // if it is an existing manhole reference; otherwise no prototype
                                // is passed.
                                IExistingManholeReference manholeToCopyFromAttributes =
                                    m_copyManholeAttributes ? resultantManholes[0] as IExistingManholeReference : null;

                                if (m_drawPipe)
                                {
                                    if (CurrentProject.Structure.Network.CreatePipeNetwork(
                                        new FogNewNetworkPathSource()
                                            {
                                                Manholes = resultantManholes, 
                                                PipeGeometries = resultantRoutes, 
                                                ManholePrototype = manholeToCopyFromAttributes
                                            }))
                                    {
                                        // Both layers are refreshed only when CreatePipeNetwork
                                        // reports success.
                                        Context.DefaultMapContext.Refresh(m_manholesLayer);
                                        Context.DefaultMapContext.Refresh(m_pipesLayer);
                                    }
                                }
                                else
                                {
                                    // Without pipes only the last resultant manhole is created; a
                                    // result below zero skips the refresh.
                                    if (this.CurrentProject.Structure.Network.CreateSeparateManhole(
                                        new FogNewManholeSource()
                                        {
                                            ManholeToCreate = resultantManholes.Last(),
                                            ManholePrototype = manholeToCopyFromAttributes
                                        }) >= 0)
                                    {
                                        Context.DefaultMapContext.Refresh(m_manholesLayer);                                        
                                    }
                                }
                            }
                        }

                        // The network is dropped after every submitted click, whether or not
                        // anything was saved, so each run ends with this click.
                        DisposePipeNetwork();
                        m_mapContext.UpdateScreen();
                    }
                    finally
                    {
                        // Runs even when saving throws, returning the tool to the selection stage
                        // for the next start manhole.
                        m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
                    }
                }
                finally
                {
                    m_clicked = false;
                }
            }
			catch (FogPipeNetworkConstructionException fogException)
			{
				// Construction errors show their own message; any other error goes to the generic
				// handler.
				Context.ShowErrorMessage(fogException.Message);
			}
			catch (Exception ex)
			{
				Context.ShowUnknownErrorMessage(ex);
			}
        }

        /// <summary>
        /// Returns an existing manhole within TOLERANCE pixels of the point, or null; the snapper's
        /// settings are refreshed each call because the map scale and structure can change between
        /// clicks.
        /// </summary>
        private IExistingManholeReference FindSnappingExistingManhole(IPoint currentManholePoint)
        {
            m_existingManholeSnapper.Structure = CurrentProject.Structure;
            m_existingManholeSnapper.SnappingTolerance = ProjectSnappingTolerance(currentManholePoint);
            m_existingManholeSnapper.MapSpatialReference = Context.FocusMap.SpatialReference;

            return m_existingManholeSnapper.FindSnappingExistingManhole(currentManholePoint);
        }

        /// <summary>
        /// Converts the pixel tolerance to map units at the point: for example, at 0.5 map units
        /// per pixel, moving 20 pixels right and back to the map gives an X offset of 10.
        /// </summary>
        private double ProjectSnappingTolerance(IPoint samplePoint)
        {
            System.Drawing.Point cursorLocation = Context.DefaultMapContext.GetMouseCoordFromMapPoint(samplePoint);
            IPoint cursorLocationOnMap = Context.DefaultMapContext.GetMapPointFromMouseCoord(cursorLocation.X + TOLERANCE, cursorLocation.Y);
            // Projected to the sample point's reference so both X values are in the same units.
            GeometryUtils.Project(cursorLocationOnMap, samplePoint.SpatialReference);

            // Only the X difference is used because the offset was purely horizontal.
            return Math.Abs(samplePoint.X - cursorLocationOnMap.X);
        }

        /// <summary>
        /// The floating point is moved first so the submitted manhole lands at this point rather
        /// than at the last preview position.
        /// </summary>
        private void SubmitFloatingPoint(IPoint mapPoint)
        {
            m_pipeNetwork.MoveFloatingPoint(mapPoint);
            m_pipeNetwork.SubmitFloatingPointAsManhole(-1);
        }

        /// <summary>
        /// Moves only if already clicked on the first manhole, moving the floating point
        /// on defined distance from the last manhole.
        /// </summary>
        /// <param name="button"></param>
        /// <param name="shift"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            try
            {
                base.OnMouseMove(button, shift, x, y);

                // Drawing needs the drawing stage, a non-zero distance and a live network;
                // otherwise the move goes only to the base class.
                if (base.m_mapSelection != null || m_distance == 0 || m_pipeNetwork == null)
                {
                    return;
                }

                IPoint pointAtDistance = ToPointAtDistance(x, y);

                m_pipeNetwork.MoveFloatingPoint(pointAtDistance);
                m_pipeNetwork.DrawNetwork(m_mapContext);
            }
            catch
            {
                //never mind, this is not important task - skip.
            }
        }

        private IPoint ToPointAtDistance(int x, int y)
        {
            // The cursor point is copied and projected into the manholes class's reference before
            // it becomes the line's end point.
            IPoint mapPoint = GeometryUtils.Project(
                GeometryUtils.CreateCopy(Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y)),
                m_manholesClass);

            ISpatialReference srCalculation = CurrentProject.Structure.CalculationSpatialReference;

            double distance = GetDistanceInCalculationSpatialReferenceUnits();

            ILine line = GeometryUtils.CreateLine(m_pipeNetwork.GetLastManholeGeometry(), mapPoint);

            // The line is measured in the calculation reference, the units that
            // GetDistanceInCalculationSpatialReferenceUnits returns.
            GeometryUtils.Project(line, srCalculation);

            IPoint projectedPoint = GeometryUtils.CreatePointAsIs(0, 0, srCalculation);

            // Extended tangents let the point lie beyond the cursor: with a distance of 30 and the
            // cursor 10 units away, the point falls 30 units out along the same direction; false
            // makes the distance absolute rather than a fraction of the line.
            line.QueryPoint(esriSegmentExtension.esriExtendTangents, distance, false, projectedPoint);

            // Returned in the focus map's reference, which is what the snapper lookup and the pipe
            // network receive.
            return GeometryUtils.Project(GeometryUtils.CreateCopy(projectedPoint), Context.FocusMap);
        }

        private double GetDistanceInCalculationSpatialReferenceUnits()
        {
            ISpatialReference srCalculation = CurrentProject.Structure.CalculationSpatialReference;
            double distanceToSet = m_distance;

            // For a projected system the entered value is divided by MetersPerUnit. For
            // example, 30 with a foot unit (0.3048) gives about 98.43. Any other reference keeps the
            // value unchanged.
            if (srCalculation != null && srCalculation is IProjectedCoordinateSystem)
            {
                IProjectedCoordinateSystem cs = (IProjectedCoordinateSystem)srCalculation;
                distanceToSet = m_distance / cs.CoordinateUnit.MetersPerUnit;
            }

            return distanceToSet;
        }

        /// <summary>
        /// If Escape is pressed the pending operation must be discarded.
        /// </summary>
        /// <param name="keyCode"></param>
        /// <param name="shift"></param>
        public override void OnKeyDown(int keyCode, int shift)
        {
            base.OnKeyDown(keyCode, shift);

            // Escape is ignored in the selection stage and while a click is being processed.
            if (base.m_mapSelection != null || m_clicked) return;

            if (keyCode == (int)Keys.Escape) // 'ESCAPE'
            {
                DisposePipeNetwork();
                Context.DefaultMapContext.UpdateScreen();
                // Returns to the selection stage so a new start manhole can be picked.
                base.m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
            }
        }

        /// <summary>
        /// After performed selection shows NewManholeAtDistanceDialog
        /// collecting the distance for manholes being created next and then
        /// starts trace for attaching pipes - least 2 manholes.
        /// </summary>
        /// <param name="selection"></param>
        public override void OnStopSelect(IGeometry selection)
        {
            IExistingManholeReference startManhole = GetExistingManholeBySelection(selection);
            // Nothing happens unless the rectangle hits a usable manhole, and the tool stays in
            // the selection stage.
            if (startManhole == null) return;

            // The dialog opens with the previous choices.
            using (NewManholeAtDistanceDialog form = new NewManholeAtDistanceDialog { Distance = m_distance, DrawPipe = m_drawPipe, CopyManholeAttributes = m_copyManholeAttributes})
            {
                if (form.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
                {
                    m_distance = form.Distance;
                    m_drawPipe = form.DrawPipe;
                    m_copyManholeAttributes = form.CopyManholeAttributes;

                    // Clearing the selection switches OnMouseDown, OnMouseMove and OnKeyDown to
                    // the drawing stage.
                    base.m_mapSelection = null;

                    // The network takes the pipes and manholes class references and shares the
                    // preview context; submitting the start manhole gives GetLastManholeGeometry,
                    // used by ToPointAtDistance, a manhole to measure from.
                    m_pipeNetwork = new PipeNetwork(m_pipesClass.GetSpatialReference(), m_manholesClass.GetSpatialReference())
                    { 
                        MapContext = m_mapContext, DrawPipes = form.DrawPipe 
                    };

                    m_pipeNetwork.SubmitStartManhole(startManhole);
                }
                else
                {
                    // Cancel drops any network and returns to the selection stage.
                    DisposePipeNetwork();
                    base.m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
                }
            }
        }

        /// <summary>
        /// Only the first intersecting feature is examined; if it lacks a ManholeID or a shape the
        /// result is null even when other manholes also intersect.
        /// </summary>
        private IExistingManholeReference GetExistingManholeBySelection(IGeometry selection)
        {
            IFogElement manholeElement = this.CurrentProject.Structure["Manhole"];
            selection.Calibrate(m_manholesClass);

            ISpatialFilter filter = GdbUtils.CreateSpatialFilter(string.Empty, string.Empty, selection, m_manholesClass.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);
            try
            {
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(m_manholesClass, filter, true))
                {
                    if (cursor.GetNext())
                    {
                        IFeature manhole = cursor.CurrentFeature;
                        string manholeId = manholeElement.GetRowValue<string>(manhole, "ManholeID");
                        if (String.IsNullOrEmpty(manholeId) || manhole.Shape.IsNullOrEmpty())
                        {
                            return null;
                        }

                        return new ExistingManholeReference( manhole.ShapeCopy as IPoint ) 
                        { FeatureOid = manhole.OID, FeatureId = manholeId };
                    }
                }
            }
            finally
            {
                // The filter is released in every case, including the returns inside the cursor
                // block.
                CommonUtils.ReleaseComObject(filter);
            }

            return null;
        }

        /// <summary>
        /// Works when no network exists; the field is null afterwards.
        /// </summary>
        private void DisposePipeNetwork()
        {
            if (m_pipeNetwork != null)
            {
                m_pipeNetwork.Dispose();
            }
            m_pipeNetwork = null;
        }
        #endregion
    }
}
