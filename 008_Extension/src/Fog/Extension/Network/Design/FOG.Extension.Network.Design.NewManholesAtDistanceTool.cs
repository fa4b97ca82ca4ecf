/*
 * Places one new manhole at a fixed distance from an existing manhole, optionally joined to it by
 * a pipe. Activating the tool starts a rectangle selection. While that selection object exists,
 * mouse and key handling return early. When a selection ends, the manhole it hits becomes the
 * start of a fresh PipeNetwork, and a dialog sets the distance and options. While the mouse moves,
 * the preview point is kept at that distance along the line from the start manhole toward the
 * cursor. A click asks for confirmation if an existing manhole is near the point, creates the
 * features, discards the network and goes back to selection mode.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Network.Construction;
using FOG.Common.ArcGisSystem.MapSelection;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Design
{
    [Guid("B933AAB6-82AB-4cb4-94EE-03903290F1B4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Network.NewManholesAtDistanceTool")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class NewManholesAtDistanceTool : FogMxTool
    {
        /// <summary>
        /// Snapping tolerance in screen pixels; ProjectSnappingTolerance converts it into map
        /// distance.
        /// </summary>
        private const int TOLERANCE = 20;

        private IFeatureLayer m_manholesLayer = null;
        private IFeatureClass m_manholesClass = null;
        private IFeatureLayer m_pipesLayer = null;
        private IFeatureClass m_pipesClass = null;
        private PipeNetwork m_pipeNetwork = null;
        private MapCooperationContext m_mapContext = null;
        /// <summary>
        /// Distance chosen in the dialog. It is divided by MetersPerUnit for projected calculation
        /// references, so it is read as meters there. A value of 0 means no distance is set, and
        /// OnMouseMove draws nothing.
        /// </summary>
        private double m_distance = 0;
        /// <summary>
        /// True only while OnMouseDown runs, so an Escape pressed during its confirmation box
        /// cannot dispose the network in use.
        /// </summary>
        private bool m_clicked = false;
        private readonly FogExistingManholeSnapper m_existingManholeSnapper;
        /// <summary>
        /// When false, a click creates only the last manhole and no pipe.
        /// </summary>
        private bool m_drawPipe = true;
        /// <summary>
        /// When true, the first resultant manhole is passed as the attribute prototype for the new
        /// features.
        /// </summary>
        private bool m_copyManholeAttributes = true;

        public NewManholesAtDistanceTool()
        {
            this.CurrentCursor = System.Windows.Forms.Cursors.Cross;
            this.BitmapName = "FOG.Extension.Network.Design.res.NewManholesAtDistanceTool.bmp";

            this.ResetCategory();
            this.ResetCaptionMessageTooltip();

            base.m_commandName = "FOGDesign_NewManholesAtDistanceTool";
            m_existingManholeSnapper = new FogExistingManholeSnapper();
        }

        public override void ResetCaptionMessageTooltip()
        {
            this.SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Extension.Properties.Resources.NEW_MANHOLES_AT_DISTANCE_TOOL);

        }
        /// <summary>
        /// Begins in selection mode. The layers and classes are read without null checks, which
        /// relies on IsEnabled having confirmed they exist.
        /// </summary>
        protected override void OnClicked()
        {
            m_mapSelection = new FogMapSimpleSelectionByRectangle(base.Context.MxApplication, this);

            m_manholesLayer = base.CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME].ESRIFeatureLayer;
            m_manholesClass = base.CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME].ESRIFeatureClass;

            m_pipesLayer = base.CurrentProject.Structure[StructureConstants.Pipes.ELEMENT_NAME].ESRIFeatureLayer;
            m_pipesClass = base.CurrentProject.Structure[StructureConstants.Pipes.ELEMENT_NAME].ESRIFeatureClass;

            m_mapContext = new MapCooperationContext(Context);
            m_mapContext.ManholeSymbol =  FOG.Common.GraphicalUtils.GetDefaultSymbol(m_manholesLayer);
            m_mapContext.PipeSymbol = FOG.Common.GraphicalUtils.GetDefaultSymbol(m_pipesLayer);

        }
        /// <summary>
        /// Resets the distance and the pipe option. m_copyManholeAttributes is left as is, so the
        /// last dialog choice carries over to the next activation.
        /// </summary>
        public override bool OnDeactivate()
        {
            DisposePipeNetwork();
            m_distance = 0;
            m_drawPipe = true;
            base.Context.DefaultMapContext.UpdateScreen();
            return true;
        }
        /// <summary>
        /// Enabled only when both elements have a feature class and a layer and the current project
        /// is being edited.
        /// </summary>
        protected override bool IsEnabled()
        {
            if (base.IsEnabled())
            {
                IFogStructure structure = base.CurrentProject.Structure;
                if (structure[StructureConstants.Manholes.ELEMENT_NAME] != null &&
                    structure[StructureConstants.Pipes.ELEMENT_NAME] != null &&
                    structure[StructureConstants.Manholes.ELEMENT_NAME].ESRIFeatureClass != null &&
                    structure[StructureConstants.Pipes.ELEMENT_NAME].ESRIFeatureClass != null &&
                    structure[StructureConstants.Manholes.ELEMENT_NAME].ESRIFeatureLayer != null &&
                    structure[StructureConstants.Pipes.ELEMENT_NAME].ESRIFeatureLayer != null)
                {
                    return base.Extension.Editor.IsEditingCurrentProject;
                }
            }
            return false;
        }

        /// <summary>
        /// During selection the base class handles the click. Otherwise one click makes one
        /// placement.
        /// </summary>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                base.OnMouseDown(button, shift, x, y);
                if (m_mapSelection != null)
                {
                    return;
                }

                try
                {
                    m_clicked = true;
                    // Computed the same way as the mouse-move preview, so the feature lands where
                    // the preview was drawn.
                    IPoint manholePointToCreate = ToPointAtDistance(x, y);
                    IExistingManholeReference existingManholeReference = FindSnappingExistingManhole(manholePointToCreate);
                    
                    // Answering No returns before the inner try. The network and placement mode
                    // are kept, so the user can click again.
                    if (existingManholeReference != null && 
                        DialogResult.No == base.Context.ShowMessage(
                            FOG.Common.Properties.Resources.DO_YOU_WANT_TO_CREATE_MANHOLE_NEAR_EXISTING,
                            FOG.Common.Properties.Resources.QUESTION_CAPTION,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        return;
                    }

                    try
                    {
                        SubmitFloatingPoint(manholePointToCreate);
                        // More than one manhole means the start manhole plus the one just
                        // submitted.
                        if (m_pipeNetwork.IsValid && m_pipeNetwork.ManholeCount > 1)
                        {
                            IList<IManholeToCreate> manhomesToCreate = m_pipeNetwork.GetResultantManholes();
                            IEnumerable<IPipeToCreate> pipesToCreate = m_pipeNetwork.GetResultantPipes();
                            IList<IPolyline> pipePolylines = pipesToCreate.Cast<IPipeToCreate>().Select(pipe => pipe.AsPolyline()).ToList();
                            
                            // The cast requires the first resultant manhole to be an
                            // existing-manhole reference, as set by SubmitStartManhole in
                            // OnStopSelect.
                            IExistingManholeReference prototypeManhole = m_copyManholeAttributes ? (IExistingManholeReference)manhomesToCreate[0] : null;

                            if (m_drawPipe)
                            {
                                FogNewNetworkPathSource pathSource = new FogNewNetworkPathSource
                                {
                                    Manholes = manhomesToCreate,
                                    PipeGeometries = pipePolylines,
                                    ManholePrototype = prototypeManhole
                                };
                                if (base.CurrentProject.Structure.Network.CreatePipeNetwork(pathSource))
                                {
                                    Context.DefaultMapContext.Refresh(m_manholesLayer);
                                    Context.DefaultMapContext.Refresh(m_pipesLayer);
                                }
                            }
                            else
                            {
                                FogNewManholeSource newManholeSource = new FogNewManholeSource
                                {
                                    ManholeToCreate = manhomesToCreate.Last(),
                                    ManholePrototype = prototypeManhole,
                                };
                                // A non-negative return from CreateSeparateManhole counts as
                                // success.
                                bool isCreated = base.CurrentProject.Structure.Network.CreateSeparateManhole(newManholeSource) >= 0;
                                if(isCreated)
                                {
                                    Context.DefaultMapContext.Refresh(m_manholesLayer);
                                }
                            }
                        }

                        // The network is discarded whether or not creation succeeded, so each
                        // click ends the placement.
                        DisposePipeNetwork();
                        m_mapContext.UpdateScreen();
                    }
                    finally
                    {
                        // Selection mode is restored even when submission or creation throws.
                        m_mapSelection = new FOG.Common.ArcGisSystem.MapSelection.FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
                    }
                }
                finally
                {
                    m_clicked = false;
                }
            }
            catch (Exception ex)
            {
                // The full exception text, not just its message, is shown.
                Context.ShowErrorMessage(ex.ToString());
            }
        }

        /// <summary>
        /// The tolerance is recomputed for each point because the pixel-to-map ratio depends on the
        /// current zoom.
        /// </summary>
        private IExistingManholeReference FindSnappingExistingManhole(IPoint currentManholePoint)
        {
            m_existingManholeSnapper.Structure = base.CurrentProject.Structure;
            m_existingManholeSnapper.SnappingTolerance = ProjectSnappingTolerance(currentManholePoint);
            m_existingManholeSnapper.MapSpatialReference = Context.FocusMap.SpatialReference;
            return m_existingManholeSnapper.FindSnappingExistingManhole(currentManholePoint);
        }
        
        /// <summary>
        /// Converts TOLERANCE pixels into a horizontal distance in the sample point's spatial
        /// reference. For example, at 0.5 map units per pixel, 20 pixels gives 10.
        /// </summary>
        private double ProjectSnappingTolerance(IPoint samplePoint)
        {
            System.Drawing.Point pixel = Context.DefaultMapContext.GetMouseCoordFromMapPoint(samplePoint);
            IPoint tolerancePoint = Context.DefaultMapContext.GetMapPointFromMouseCoord(pixel.X + TOLERANCE, pixel.Y);
            // Projects the offset point into the sample's reference so that both X values share
            // units before they are subtracted.
            GeometryUtils.Project(tolerancePoint, samplePoint.SpatialReference);
            return Math.Abs(samplePoint.X - tolerancePoint.X);
        }

        /// <summary>
        /// An index of -1 submits the point as a new manhole that is not tied to any existing one.
        /// </summary>
        private void SubmitFloatingPoint(IPoint mapPoint)
        {
            m_pipeNetwork.MoveFloatingPoint(mapPoint);
            m_pipeNetwork.SubmitFloatingPointAsManhole(-1);
        }
        
        /// <summary>
        /// Draws the preview only after a start manhole and a distance are set. Exceptions are
        /// swallowed so a failed preview does not interrupt mouse tracking.
        /// </summary>
        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            try
            {
                base.OnMouseMove(button, shift, x, y);
                if (m_mapSelection != null || m_distance == 0 || m_pipeNetwork == null)
                {
                    return;
                }

                IPoint manholeLocation = ToPointAtDistance(x, y);
                m_pipeNetwork.MoveFloatingPoint(manholeLocation);
                m_pipeNetwork.DrawNetwork(m_mapContext);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Takes the direction from the last manhole toward the cursor and returns the point at the
        /// fixed distance along it, in focus-map coordinates.
        /// </summary>
        private IPoint ToPointAtDistance(int x, int y)
        {
            IPoint linePoint = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);

            // Brings the cursor point into the manholes class reference, the reference in which
            // the last manhole geometry is paired with it.
            IPoint projectedPoint = GeometryUtils.Project(GeometryUtils.CreateCopy(linePoint), m_manholesClass);
            
            ISpatialReference settingsSpatialReference = base.CurrentProject.Structure.CalculationSpatialReference;
            double distance = GetDistanceInCalculationSpatialReferenceUnits();
            ILine line = GeometryUtils.CreateLine(m_pipeNetwork.GetLastManholeGeometry(), projectedPoint);
            // The line is measured in the calculation spatial reference so the distance is applied
            // in its units.
            GeometryUtils.Project(line, settingsSpatialReference);
            IPoint referencePoint = GeometryUtils.CreatePoint(0, 0, settingsSpatialReference);
            // The false flag makes the distance absolute rather than a ratio. Extending tangents
            // lets the point fall beyond the cursor. For example, a manhole at (0,0), a cursor at
            // (3,4) and a distance of 10 give (6,8).
            line.QueryPoint(esriSegmentExtension.esriExtendTangents, distance, false, referencePoint);

            linePoint = GeometryUtils.Project(GeometryUtils.CreateCopy(referencePoint), base.Context.FocusMap);

            return linePoint;
        }
        /// <summary>
        /// For a null or geographic calculation reference, m_distance is returned unchanged.
        /// </summary>
        private double GetDistanceInCalculationSpatialReferenceUnits()
        {
            ISpatialReference spatialReference = base.CurrentProject.Structure.CalculationSpatialReference;
            double distance = m_distance;

            if (spatialReference != null && spatialReference is IProjectedCoordinateSystem)
            {
                IProjectedCoordinateSystem projection = (IProjectedCoordinateSystem)spatialReference;
                // The result is m_distance divided by MetersPerUnit. For example, 10 with a
                // foot unit (0.3048) gives about 32.81.
                distance = m_distance / projection.CoordinateUnit.MetersPerUnit;
            }

            return distance;
        }

        /// <summary>
        /// Ignored during selection mode and while a click is being handled.
        /// </summary>
        public override void OnKeyDown(int keyCode, int shift)
        {
            base.OnKeyDown(keyCode, shift);
            if (m_mapSelection != null || m_clicked)
            {
                return;
            }

            // Escape abandons the current start manhole and returns to rectangle selection.
            if (keyCode == (int)Keys.Escape)
            {
                DisposePipeNetwork();
                base.Context.DefaultMapContext.UpdateScreen();
                m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
            }
        }

        /// <summary>
        /// Runs when a selection rectangle ends. If no usable manhole is hit, the tool stays in
        /// selection mode and no dialog is shown.
        /// </summary>
        public override void OnStopSelect(ESRI.ArcGIS.Geometry.IGeometry selection)
        {
            IExistingManholeReference existingManholeReferenceTemp = GetExistingManholeBySelection(selection);
            
            if (existingManholeReferenceTemp == null)
            {
                return;
            }
            
            // The dialog is filled with the previous choices so that they can be confirmed
            // unchanged.
            NewManholeAtDistanceDialog form = new NewManholeAtDistanceDialog()
            {
                Distance = m_distance,
                DrawPipe = m_drawPipe,
                CopyManholeAttributes = m_copyManholeAttributes
            };
            try
            {
                if (form.ShowDialog(base.Context.ApplicationWnd) == DialogResult.OK)
                {
                    m_distance = form.Distance;
                    m_drawPipe = form.DrawPipe;
                    m_copyManholeAttributes = form.CopyManholeAttributes;
                    // Clearing the selection object switches mouse and key handling to placement
                    // mode.
                    m_mapSelection = null;
                
                    // The pipes and manholes spatial references are passed separately, as the two
                    // classes may differ.
                    m_pipeNetwork = new PipeNetwork(GdbUtils.GetSpatialReference(m_pipesClass), GdbUtils.GetSpatialReference(m_manholesClass))
                    {
                        MapContext = m_mapContext,
                        DrawPipes = form.DrawPipe
                    };
                    
                    m_pipeNetwork.SubmitStartManhole(existingManholeReferenceTemp);
                }
                else
                {
                    DisposePipeNetwork();
                    m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
                }
            }
            finally
            {
                // The form is disposed whatever the dialog result or any exception.
                if (form != null)
                {
                    form.Dispose();
                }
            }
        }
        /// <summary>
        /// Uses only the first manhole that intersects the selection. It returns null if that
        /// manhole has an empty id or shape, even when other manholes were hit.
        /// </summary>
        private IExistingManholeReference GetExistingManholeBySelection(IGeometry selection)              
        {
            IFogElement manholesElement = base.CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];
            // Brings the selection geometry into the manholes class reference before it is used as
            // a spatial filter.
            GeometryUtils.Calibrate(selection, m_manholesClass);
            ISpatialFilter spatialFilter = GdbUtils.CreateSpatialFilter(
                whereClause: string.Empty,
                subFields: string.Empty,
                geometry: selection,
                geometryFieldName: m_manholesClass.ShapeFieldName,
                spatialRelation: esriSpatialRelEnum.esriSpatialRelIntersects);
            try
            {
                using (var manholeCursor = FOGCursor.MakeSearchCursor(m_manholesClass, spatialFilter, true))
                {
                    if (manholeCursor.GetNext())
                    {
                        IFeature manholeFeature = manholeCursor.CurrentFeature;
                        string manholeId = manholesElement.GetRowValue<string>(manholeFeature, StructureConstants.Manholes.MANHOLE_ID);
                        if (string.IsNullOrEmpty(manholeId) || GeometryUtils.IsNullOrEmpty(manholeFeature.Shape))
                        {
                            return null;
                        }
                        // The reference gets a copy of the shape, separate from the feature's
                        // geometry.
                        return new ExistingManholeReference(manholeFeature.ShapeCopy as IPoint) { FeatureOid = manholeFeature.OID, FeatureId = manholeId };
                    }
                }
            }
            finally
            {
                // The COM filter is released whether or not a feature was found.
                CommonUtils.ReleaseComObject(spatialFilter);
            }
            return null;
        }

        /// <summary>
        /// Can be called repeatedly; it leaves m_pipeNetwork null.
        /// </summary>
        private void DisposePipeNetwork()
        {
            if (m_pipeNetwork != null)
            {
                m_pipeNetwork.Dispose();
            }
            m_pipeNetwork = null;
        }
    }
}
