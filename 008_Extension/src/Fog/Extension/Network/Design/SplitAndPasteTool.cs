/*
 * Moves one end of a Pipe to a clicked point and puts a Manhole there, either by moving the Pipe's
 * existing Manhole or by creating a new one. Any other Pipe that the new end segment crosses is
 * split at that Manhole. OnClicked caches the Manhole and Pipe layers, classes and symbols and
 * sets up a snapping agent. A rectangle selection then ends in OnStopSelect, which looks first for
 * a Manhole with exactly one live Pipe and then for a Pipe with only one Manhole ID filled, and
 * keeps the match in a TargetDescription. While that description is set, OnMouseMove draws a
 * preview from the Pipe vertex next to the moving end to the snapped cursor, and OnMouseDown
 * checks the split point and runs Perform inside one workspace edit operation before returning to
 * select mode.
 */
namespace Fog.Extension.Network.Design
{
    using System;
    using System.Windows.Forms;
    using Fog.Extension.Impl;
    using FOG.Interfaces;
    using FOG.Common;
    using FOG.Project;
    using FOG.Extension.Properties;
    using ESRI.ArcGIS.Geometry;
    using ESRI.ArcGIS.Carto;
    using FOG.Common.ArcGisSystem;
    using FOG.Common.ArcGisSystem.MapSelection;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geodatabase;

    /// <summary>
    /// Represents the tool, which splits selected Pipe by concretized Manhole, or Manhole by concretized Pipe
    /// </summary>
    public abstract class SplitAndPasteTool : FogMxTool
    {
        #region Private Fields
        
        #region Manholes' layer's properties

        /// <summary>
        /// Current Manhole's map layer
        /// </summary>
        private IFeatureLayer m_manholesLayer;

        /// <summary>
        /// Current Manhole's class
        /// </summary>
        private IFeatureClass m_manholesClass;

        /// <summary>
        /// Manholes' default symbol
        /// </summary>
        private ISymbol m_newManholeSymbol;

        #endregion

        #region Pipes' layer's properties

        /// <summary>
        /// Current Pipe's map layer
        /// </summary>
        private IFeatureLayer m_pipesLayer;

        /// <summary>
        /// Current Pipe's class
        /// </summary>
        private IFeatureClass m_pipesClass;

        /// <summary>
        /// Pipes' default symbol
        /// </summary>
        private ISymbol m_pipeSymbol;

        #endregion

        #region Selection description

        /// <summary>
        /// Target description (Manhole-Pipe pair)
        /// </summary>
        private TargetDescription m_targetDescription;

        #endregion

        #region Graphical fields

        /// <summary>
        /// Manhole object on the map
        /// </summary>
        private IPointCollection m_manholeNetwork;

        /// <summary>
        /// Pipe object on the map
        /// </summary>
        private ISegmentCollection m_pipeNetwork;

        #endregion

        #region Snapping

        /// <summary>
        /// Snaps cursor points onto Pipe features; it is created in OnClicked and disposed and
        /// nulled in OnDeactivate, and OnMouseMove and OnMouseDown use it, so OnClicked must have
        /// run before a target is selected.
        /// </summary>
        private FogSnappingAgent m_snappingAgent;

        #endregion

        #endregion

        #region Const

        /// <summary>
        /// Tolerance in pixels
        /// </summary>
        private const int TOLERANCE = 20;

        #endregion

        #region Initialization

        /// <summary>
        /// Ctor
        /// </summary>
        public SplitAndPasteTool()
        {
            // Sets the crosshair cursor, the embedded toolbar bitmap resource and the command
            // name, and loads the captions through ResetCaptionMessageTooltip.
            this.CurrentCursor = Cursors.Cross;
            this.BitmapName = "Fog.Extension.Network.Design.res.SplitAndPasteTool.bmp";
            this.ResetCaptionMessageTooltip();
            this.CommandName = "FOGDesign_SplitAndPasteTool";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Do not enter during editing
        /// </summary>
        private bool NoInterruption { get; set; }

        #endregion

        #region FogMxTool overrides

        /// <summary>
        /// Refreshes all captions, tooltips and messages (to internal values).
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            // Both calls target ProjectTypes.Unknown: the first passes only the caption text, the
            // second the caption, tooltip and message, with SPLIT_AND_PASTE_TOOL used for all but
            // the tooltip.
            this.SetCaptionMessageTooltip(
                ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.SPLIT_AND_PASTE_TOOL);

            this.SetCaptionMessageTooltip(
                ProjectTypes.Unknown,
                FOG.Extension.Properties.Resources.SPLIT_AND_PASTE_TOOL,
                FOG.Extension.Properties.Resources.SPLIT_AND_PASTE_TOOL_TOOLTIP,
                FOG.Extension.Properties.Resources.SPLIT_AND_PASTE_TOOL
            );
        }

        /// <summary>
        /// Determines whether the tool is enabled.
        /// </summary>
        protected override bool IsEnabled()
        {
            // Enabled only when the base check passes, the current project is being edited, and
            // the structure has both a Pipe and a Manhole element whose feature class and feature
            // layer are all non-null; OnClicked reads these four objects without checking them
            // again.
            if (base.IsEnabled())
            {
                var isEditing = this.Extension.Editor.IsEditingCurrentProject;
                if (isEditing)
                {
                    var pipeElement = CurrentProject.Structure["Pipe"];
                    var manholeElement = CurrentProject.Structure["Manhole"];

                    if (manholeElement != null && pipeElement != null && manholeElement.ESRIFeatureClass != null
                        && pipeElement.ESRIFeatureClass != null && manholeElement.ESRIFeatureLayer != null
                        && pipeElement.ESRIFeatureLayer != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Executes on this tool deactivation.
        /// </summary>
        /// <returns>
        /// False if cancels the deactivation
        /// </returns>
        public override bool OnDeactivate()
        {
            // The preview geometries are dropped and select mode is restored, which clears the
            // target and the map selection, before the layers are redrawn, so no preview or
            // highlight is left on the map.
            this.DeactivateNetwork();
            this.InitializeSelectMode();
            this.RefreshNetworkLayers();
            
            if (this.CurrentProject != null)
            {
                // Releases the Fog objects cached by the object group factory during the searches
                // and Perform.
                this.CurrentProject.Structure.ObjectGroupFactory.DisposeAllFogObjects();
            }

            if (this.m_snappingAgent != null)
            {
                this.m_snappingAgent.DisposeSnapping();
            }

            // The agent is recreated by the next OnClicked; returning true always lets the
            // deactivation go ahead.
            this.m_snappingAgent = null;

            return true;
        }

        /// <summary>
        /// Performs a click event on this tool
        /// </summary>
        protected override void OnClicked()
        {
            // Each click on the tool rebuilds the rectangle selection and re-reads the Manhole and
            // Pipe layers, classes and default symbols from the current project rather than
            // keeping earlier ones.
            this.m_mapSelection = new FogMapSimpleSelectionByRectangle(this.Context.MxApplication, this);
            this.m_manholesLayer = CurrentProject.Structure["Manhole"].ESRIFeatureLayer;
            this.m_manholesClass = CurrentProject.Structure["Manhole"].ESRIFeatureClass;
            this.m_newManholeSymbol = GraphicalUtils.GetDefaultSymbol(this.m_manholesLayer);

            this.m_pipesLayer = CurrentProject.Structure["Pipe"].ESRIFeatureLayer;
            this.m_pipesClass = CurrentProject.Structure["Pipe"].ESRIFeatureClass;
            this.m_pipeSymbol = GraphicalUtils.GetDefaultSymbol(this.m_pipesLayer);

            // Snapping is set up on the Pipe class with boundary hits, so cursor points are pulled
            // onto Pipe lines.
            this.m_snappingAgent = new FogSnappingAgent(this.Context) { HitType = esriGeometryHitPartType.esriGeometryPartBoundary };
            this.m_snappingAgent.InitializeSnapping(this.m_pipesClass);

            InitializeSelectMode();
        }

        /// <summary>
        /// Catches key-down event, reacts on escape key (refresh map)
        /// </summary>
        /// <param name="keyCode">Code of the pressed key</param>
        /// <param name="shift">Handles SHIFT, CTRL, and ALT keys.</param>
        public override void OnKeyDown(int keyCode, int shift)
        {
            // NoInterruption is true only while an InterruptionBlocker is alive in OnMouseDown;
            // keys pressed then are dropped, including those the base class would otherwise
            // receive.
            if (this.NoInterruption)
            {
                return;
            }

            base.OnKeyDown(keyCode, shift);

            // Escape abandons the current target, leaving split mode, and redraws both layers to
            // remove the highlight and preview.
            if (keyCode == (int)Keys.Escape)
            {
                this.InitializeSelectMode();
                this.RefreshNetworkLayers();
            }
        }

        /// <summary>
        /// Finished selecting by the tool
        /// </summary>
        /// <param name="selection"></param>
        public override void OnStopSelect(IGeometry selection)
        {
            try
            {
                // The rectangle is calibrated against the Manhole class; the search works on a
                // copy of it, so its projections there do not change this geometry.
                GeometryUtils.Calibrate(selection, this.m_manholesClass);
                this.m_targetDescription = this.FindSelectedObject(selection);
                if (this.m_targetDescription != null)
                {
                    // A negative SelectedManholeOID means the target came from the Pipe search and
                    // has no Manhole yet, so only the Pipe layer's selection needs redrawing.
                    if (this.m_targetDescription.SelectedManholeOID >= 0)
                    {
                        this.Context.DefaultMapContext.Refresh(this.m_manholesLayer, esriViewDrawPhase.esriViewGeoSelection);
                    }

                    this.Context.DefaultMapContext.Refresh(this.m_pipesLayer, esriViewDrawPhase.esriViewGeoSelection);
                    // Creates empty preview geometries; from here OnMouseMove and OnMouseDown act
                    // because m_targetDescription is non-null.
                    this.InitializeSplitMode();
                }
                else
                {
                    // No qualifying Manhole or Pipe was found: the tool stays in select mode with
                    // no target.
                    this.InitializeSelectMode();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown to the caller.
                this.Context.ShowUnknownErrorMessage(ex);
            }
        }

        /// <summary>
        /// Handles the mouse move event
        /// </summary>
        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            base.OnMouseMove(button, shift, x, y);

            // Without a target the tool is in select mode and there is nothing to preview.
            if (this.m_targetDescription == null)
            {
                return;
            }

            var currentPointOnMap = this.Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
            // The return value is not used, so SnapPoint adjusts the point itself; OnMouseDown
            // repeats the same snapping so a click lands where the preview shows.
            this.m_snappingAgent.SnapPoint(currentPointOnMap);

            // The cursor point is copied into the Manhole class's reference and calibrated against
            // the map's reference, matching the Manhole preview set up in InitializeSplitMode.
            var projectedMapPoint = GeometryUtils.CopyAndProject(currentPointOnMap, this.m_manholesClass);
            GeometryUtils.Calibrate(projectedMapPoint, this.Context.FocusMap.SpatialReference);

            // draw split-line
            var splittingLine = GeometryUtils.CreateLine(
                GeometryUtils.CreateCopy(this.m_targetDescription.PreceedingPipePoint), projectedMapPoint);

            // The preview Polyline holds at most one segment: the previous split line is removed
            // before the new one, from the vertex next to the moving Pipe end to the cursor, is
            // added, and SegmentsChanged makes the polyline take up the direct segment edits.
            if (this.m_pipeNetwork.SegmentCount != 0)
            {
                this.m_pipeNetwork.RemoveSegments(0, 1, true);    
            }

            this.m_pipeNetwork.AddSegment((ISegment)splittingLine, ref GeometryUtils.Missing, ref GeometryUtils.Missing);
            this.m_pipeNetwork.SegmentsChanged();

            // draw split-point
            if (this.m_manholeNetwork.PointCount != 0)
            {
                // The preview Multipoint likewise keeps one point: it is added on the first move
                // event and moved on every later one.
                this.m_manholeNetwork.UpdatePoint(0, projectedMapPoint);
            }
            else
            {
                this.m_manholeNetwork.AddPoint(projectedMapPoint, ref GeometryUtils.Missing, ref GeometryUtils.Missing);
            }

            // Redraws the map and then draws both previews with the layers' default symbols.
            this.DrawNetwork();
        }

        /// <summary>
        /// Handles the mouse down event
        /// </summary>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            base.OnMouseDown(button, shift, x, y);

            // Clicks without a target get only the base handling.
            if (this.m_targetDescription == null)
            {
                return;
            }

            // While the blocker lives, OnKeyDown ignores keys, so Escape cannot reset the target
            // during the edit; its Dispose clears the flag when the using block ends.
            using (new InterruptionBlocker(this))
            {
                FogWorkspaceEditingOperation op = null;
                try
                {
                    var currentPointOnMap = this.Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
                    this.m_snappingAgent.SnapPoint(currentPointOnMap);

                    // The clicked point is taken into the Manhole class's reference, and the split
                    // line starts at a copy of the stored preceding vertex so that the description
                    // stays unchanged.
                    var projectedMapPoint = GeometryUtils.CopyAndProject(currentPointOnMap, this.m_manholesClass);
                    var preceedingPoint = GeometryUtils.CreateCopy(this.m_targetDescription.PreceedingPipePoint);
                    var oid = -1;
                    // oid receives the OID of another Pipe crossed by the split line, or -1 when
                    // the split point is simply the clicked point.
                    var splitPoint = this.FindSplitPoint(preceedingPoint, projectedMapPoint, out oid);
                    // If another Manhole lies within TOLERANCE pixels of the split point, nothing
                    // is edited and only a warning is shown; the tool still returns to select mode
                    // below.
                    if (this.HasManholeNearby(splitPoint))
                    {
                        this.Context.ShowWarningMessage(FOG.Common.Properties.Resources.MANHOLE_IS_TOO_CLOSE);
                    }
                    else
                    {
                        // edit data
                        op = FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);
                        // All changes made by Perform run in one workspace edit operation;
                        // StopEditing is passed the tool's caption, and the catch blocks abort the
                        // operation when Perform throws.
                        op.StartEditing();

                        this.Perform(oid, splitPoint);

                        op.StopEditing(Resources.SPLIT_AND_PASTE_TOOL);
                    }

                    // lastly refresh layers
                    this.RefreshNetworkLayers();
                    // Runs after both the edited and the warned path.
                    this.Context.DefaultMapContext.UpdateMapCacheIfRequired();
                }
                catch (NotApplicableDataException exc)
                {
                    // op is still null when the failure came before StartEditing, for example from
                    // FindSplitPoint or HasManholeNearby, so there is nothing to abort.
                    if (op != null)
                    {
                        op.AbortEditing();
                    }

                    // The exception's own message is shown as a warning instead of the generic
                    // error.
                    this.Context.ShowWarningMessage(exc.Message);
                }
                catch (Exception exc)
                {   
                    if (op != null)
                    {
                        op.AbortEditing();
                    }

                    // This also receives the FOGException from
                    // AssertPolylineHasNoSelfIntersecting, which has already shown its own
                    // warning.
                    this.Context.ShowUnknownErrorMessage(exc);
                }

                // Whatever the outcome, the target is cleared and the tool returns to rectangle
                // selection.
                this.InitializeSelectMode();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Performs the editing logic
        /// </summary>
        private void Perform(int splitPipeOid, IPoint splitPoint)
        {
            // using cash cleanable objects
            var factory = CurrentProject.Structure.ObjectGroupFactory;
            // Objects come from the factory's cached groups; both edited objects are disposed at
            // the end of the method.
            var pipeGroup = factory.GetGroup("Pipe");
            var manholeGroup = factory.GetGroup("Manhole");

            // with caching + disposing
            var pipeObject = pipeGroup.GetObject(this.m_targetDescription.SelectedPipeOID);
            // Diameter and level are read before anything is changed; they are used only when a
            // new Manhole gets levels further down.
            var origPipeDiameter = (double?)pipeObject.GetValue("Diameter");
            // IsFromManholeSelected picks FromLevel or ToLevel, which is the level at the Pipe end
            // being moved.
            var origPipeLevel = this.GetPipeLevel(pipeObject, this.m_targetDescription.IsFromManholeSelected);

            // This is the polyline held in the description; it is edited in place and then written
            // back as the Pipe geometry.
            var pipeLine = this.m_targetDescription.SelectedPipeLine;

            // Check geometry direction
            if (!(this.m_targetDescription.IsPipeGeometryCoOriented ^ 
                this.m_targetDescription.IsFromManholeSelected))
            {
                // The condition reduces to isNextPointFrom from
                // AnalyzeInitialPipeAndManholeGeometries, because IsPipeGeometryCoOriented equals
                // (IsFromManholeSelected == isNextPointFrom). Example: IsFromManholeSelected false
                // with the Manhole nearest the geometric FromPoint gives co-oriented false, XOR
                // false, so FromPoint moves; the geometric end nearest the Manhole is always the
                // one replaced.
                pipeLine.FromPoint = GeometryUtils.CopyAndProject(splitPoint, this.m_pipesClass);
            }
            else
            {
                pipeLine.ToPoint = GeometryUtils.CopyAndProject(splitPoint, this.m_pipesClass);
            }

            // If moving the end made the Pipe cross itself, this throws and the edit operation is
            // aborted by OnMouseDown's handler.
            this.AssertPolylineHasNoSelfIntersecting(pipeLine);

            // An existing Manhole, from the Manhole search, is moved to the split point; for a
            // target from the Pipe search a new Manhole is created there and linked to the Pipe's
            // free end.
            var manholeObject = this.m_targetDescription.SelectedManholeOID >= 0 ? manholeGroup.GetObject(this.m_targetDescription.SelectedManholeOID) : null;
            if (manholeObject != null)
            {
                // Each class gets its own projected copy of the split point, so the Manhole and
                // the Pipe end are stored in their own references.
                manholeObject.Geometry = GeometryUtils.CopyAndProject(splitPoint, this.m_manholesClass);
                manholeGroup.StoreObject(manholeObject);
            }
            else if (this.m_targetDescription != null && this.m_targetDescription.IsManholeDummy)
            {
                // CreateManholeUnsafe returns the new Manhole's OID, which is loaded through the
                // cached group to read its ID.
                var manholeOid = CurrentProject.Structure.Network.CreateManholeUnsafe(splitPoint);
                manholeObject = manholeGroup.GetObject(manholeOid);

                // IsFromManholeSelected marks the Pipe end with no Manhole, so the new Manhole's
                // ID goes into FromManholeID or into ToManholeID.
                if (this.m_targetDescription.IsFromManholeSelected)
                {
                    pipeObject.SetValue("FromManholeID", manholeObject.ID);
                }
                else
                {
                    pipeObject.SetValue("ToManholeID", manholeObject.ID);
                }
            }

            // Length is recomputed from the new geometry before the Pipe is stored.
            pipeObject.Geometry = pipeLine;
            this.UpdatePipeLength(pipeObject);
            pipeGroup.StoreObject(pipeObject);

            // split
            double? origPipeTop, origPipeBottom;
            // When the split line crossed another Pipe, that Pipe is split at the Manhole; only
            // otherwise, and only for a newly created Manhole, are levels derived. A moved
            // existing Manhole keeps its levels.
            if (splitPipeOid >= 0)
            {
                CurrentProject.Structure.Network.SplitPipeByManhole(splitPipeOid, manholeObject.OID);
            }
            else if (this.m_targetDescription.IsManholeDummy)
            {
                // Top and bottom follow from the moved end's level and the Pipe diameter under the
                // network's PipeLevelType; the Manhole is then stored again with them.
                this.CalculateTopAndBottomOfPipe(origPipeLevel, origPipeDiameter, CurrentProject.Structure.Network.PipeLevelType, out origPipeTop, out origPipeBottom);    
                this.SetManholeLevels(manholeObject, origPipeTop, origPipeBottom);
                manholeGroup.StoreObject(manholeObject);
            }

            // Reports the moved Manhole and Pipe to the network by their IDs after all stores and
            // before the cached objects are disposed.
            this.CurrentProjectStructure.Network.OnNetworkObjectsMoved(new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>
            {
                { "Manhole", new [] { manholeObject.ID } },
                { "Pipe", new [] { pipeObject.ID } }
            });

            // Releases the two cached objects; the factory keeps the rest until OnDeactivate
            // disposes them all.
            pipeGroup.DisposeObject(pipeObject.OID);
            manholeGroup.DisposeObject(manholeObject.OID);
        }

        /// <summary>
        /// Simplifies a copy of the polyline and treats more than one resulting part as a
        /// self-intersection, then warns and throws FOGException; the input polyline is left
        /// unchanged, and a null copy skips the check.
        /// </summary>
        private void AssertPolylineHasNoSelfIntersecting(IPolyline polyline)
        {
            var selfIntersectingChecker = GeometryUtils.CreateCopy(polyline);
            if (selfIntersectingChecker != null)
            {
                var singlePart = GeometryUtils.Simplify(selfIntersectingChecker, true) as IGeometryCollection;
                if (singlePart != null && singlePart.GeometryCount > 1)
                {
                    this.Context.ShowWarningMessage(Resources.PIPE_HAS_SELF_INTERSECTION_MESSAGE);
                    throw new FOGException(Resources.PIPE_HAS_SELF_INTERSECTION_MESSAGE);
                }
            }
        }

        /// <summary>
        /// Sets the level values to Manhole, based on the source pipe's diameter and level type
        /// </summary>
        private void CalculateTopAndBottomOfPipe(double? pipeLevel, double? pipeDiameter, PipeLevelLocationType pipeAssignmentType, out double? top, out double? bottom)
        {
            // Both outputs start null, and a null level leaves them null; with a level, Bottom or
            // Top sets that side directly, while Center needs a diameter to set either.
            top = bottom = null;
            if (pipeLevel.HasValue)
            {
                if (pipeAssignmentType == PipeLevelLocationType.Bottom)
                {
                    bottom = pipeLevel;
                }
                else if (pipeAssignmentType == PipeLevelLocationType.Top)
                {
                    top = pipeLevel;
                }

                // Without a diameter only one side is set for Top or Bottom, and none for Center.
                if (pipeDiameter.HasValue)
                {
                    // Example with level 100 and diameter 0.5: Top gives top 100 and bottom 99.5,
                    // Center gives 99.75 and 100.25, Bottom gives bottom 100 and top 100.5.
                    switch (pipeAssignmentType)
                    {
                        case PipeLevelLocationType.Top:
                            bottom = top - pipeDiameter;
                            break;
                        case PipeLevelLocationType.Center:
                            bottom = pipeLevel - pipeDiameter / 2;
                            top = pipeLevel + pipeDiameter / 2;
                            break;
                        case PipeLevelLocationType.Bottom:
                            top = bottom + pipeDiameter;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads FromLevel when fromLevel is true, otherwise ToLevel, and maps a double.MinValue
        /// result from the converter to null.
        /// </summary>
        private double? GetPipeLevel(IFogObject pipeObject, bool fromLevel)
        {
            var result = (double?)FogValuesConverter.ToDouble(fromLevel ? pipeObject.GetValue("FromLevel")
                                                                          : pipeObject.GetValue("ToLevel"));

            return double.MinValue == result ? null : result;
        }

        /// <summary>
        /// Updates the Pipe length in the calculation spatial reference
        /// </summary>
        private void UpdatePipeLength(IFogObject pipeObject)
        {
            // Length is measured on a copy projected into the project's calculation spatial
            // reference, not the Pipe class's own reference, so it is stored in that reference's
            // units.
            var lineInCalcSr = GeometryUtils.CopyAndProject(pipeObject.Geometry, CurrentProject.Structure.CalculationSpatialReference);
            var length = ((IPolyline)lineInCalcSr).Length;
            pipeObject.SetValue("Length", length);
        }

        /// <summary>
        /// double.MinValue and double.MaxValue count as missing; a missing level is written as 0
        /// through GetValueOrDefault, and both values skip validation.
        /// </summary>
        private void SetManholeLevels(IFogObject manholeObject, double? topLevel, double? bottomLevel)
        {
            if (double.MinValue == topLevel || double.MaxValue == topLevel)
            {
                topLevel = null;
            }

            if (double.MinValue == bottomLevel || double.MaxValue == bottomLevel)
            {
                bottomLevel = null;
            }

            manholeObject.SetValueNoValidation("BottomLevel", bottomLevel.GetValueOrDefault());
            manholeObject.SetValueNoValidation("TopLevel", topLevel.GetValueOrDefault());
        }

        /// <summary>
        /// Initialize the selection mode of this tool.
        /// </summary>
        private void InitializeSelectMode()
        {
            // A new rectangle selection plus a cleared target is what select mode means here; any
            // exception is ignored so Escape, deactivation and the end of OnMouseDown carry on.
            try
            {
                this.m_mapSelection = new FogMapSimpleSelectionByRectangle(this.Context.MxApplication, this);
                this.ClearSelectionObject();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Initialize split mode of this tool
        /// </summary>
        private void InitializeSplitMode()
        {
            // The rectangle selection is dropped while a target is held; the preview Polyline and
            // Multipoint start empty in the Pipe and Manhole classes' references and are filled by
            // OnMouseMove.
            this.m_mapSelection = null;
            this.m_pipeNetwork = new PolylineClass();
            GeometryUtils.Project((IGeometry)this.m_pipeNetwork, this.m_pipesClass);

            this.m_manholeNetwork = new MultipointClass();
            GeometryUtils.Project((IGeometry)this.m_manholeNetwork, this.m_manholesClass);
        }

        /// <summary>
        /// Refreshes Manholes' and Pipes' map layers
        /// </summary>
        protected virtual void RefreshNetworkLayers()
        {
            // Full refresh of both layers, not just the selection draw phase used in OnStopSelect.
            this.Context.DefaultMapContext.Refresh(this.m_manholesLayer, true);
            this.Context.DefaultMapContext.Refresh(this.m_pipesLayer, true);
        }

        /// <summary>
        /// Drops the preview geometries of the Manhole and the Pipe.
        /// </summary>
        private void DeactivateNetwork()
        {
            // Called only from OnDeactivate, right before InitializeSelectMode clears the target
            // that OnMouseMove checks.
            this.m_manholeNetwork = null;
            this.m_pipeNetwork = null;
        }

        /// <summary>
        /// Updates the screen, draws created objects
        /// </summary>
        private void DrawNetwork()
        {
            // The previews stay in the feature classes' references; copies are projected to the
            // focus map for drawing, so the stored previews are not changed.
            this.Context.DefaultMapContext.UpdateScreen();
            var manholeNetworkCopy = GeometryUtils.CreateCopy((IGeometry)this.m_manholeNetwork);
            var pipeNetworkcopy = GeometryUtils.CreateCopy((IGeometry)this.m_pipeNetwork);

            GeometryUtils.Project(manholeNetworkCopy, this.Context.FocusMap);
            GeometryUtils.Project(pipeNetworkcopy, this.Context.FocusMap);

            this.Context.DefaultMapContext.DrawGeometry(pipeNetworkcopy, this.m_pipeSymbol);
            this.Context.DefaultMapContext.DrawGeometry(manholeNetworkCopy, this.m_newManholeSymbol);
        }

        /// <summary>
        /// Clears all selections and selected object.
        /// </summary>
        /// <returns>
        /// Returns false if clearing failed.
        /// </returns>
        private bool ClearSelectionObject()
        {
            // Nulling the target switches off OnMouseMove and OnMouseDown handling; an exception
            // while clearing the map selection returns false, which stops FindSelectedObject from
            // searching.
            bool result = true;
            try
            {
                this.m_targetDescription = null;
                this.ClearSelectionOnMap();
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Initializes SplitTargetDescription object and selects corresponding Manhole and Pipe on the Map
        /// </summary>
        /// <param name="selection">Selection geometry</param>
        /// <returns>Target description, or null if none was found</returns>
        private TargetDescription FindSelectedObject(IGeometry selection)
        {
            TargetDescription result = null;
            try
            {
                // Returns null if clearing failed, nothing matched or any step threw; a match is
                // highlighted on the map before it is returned.
                if (this.ClearSelectionObject())
                {
                    result = this.GetSelectedManholeWithOnePipe(selection);
                    if (result != null)
                    {
                        this.SetSelectionOnMap(result);
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }

            return result;
        }

        /// <summary>
        /// Analyzes the provided selection and tries to locate the target pipe/manhole.
        /// </summary>
        /// <param name="selection">Geometry of the selection</param>
        /// <returns>Target description instance</returns>
        private TargetDescription GetSelectedManholeWithOnePipe(IGeometry selection)
        {
            TargetDescription result = null;

            try
            {
                // The copy is projected in place, first to the Manhole class and then to the Pipe
                // class, by the two searches. A Manhole match takes precedence, and Pipes are
                // searched only when no Manhole qualifies.
                selection = GeometryUtils.CreateCopy(selection);
                result = this.LocateTargetFromManholes(selection) ?? this.LocateTargetFromPipes(selection);
            }
            catch (Exception)
            {
                // do nothing
            }

            return result;
        }

        /// <summary>
        /// Finds a Manhole and its closest Pipe joint using the provided selection geometry
        /// </summary>
        /// <param name="selection">Geometry of the selection</param>
        /// <returns>Target description filled with all the neccessary entries</returns>
        private TargetDescription LocateTargetFromManholes(IGeometry selection)
        {
            TargetDescription result = null;

            // The selection is projected to the Manhole class for an intersects filter; the first
            // Manhole with exactly one associated Pipe that is not logically deleted is taken, and
            // the loop stops there.
            GeometryUtils.Project(selection, this.m_manholesClass);
            var spatialFilter = GdbUtils.CreateSpatialFilter(string.Empty, string.Empty, selection, this.m_manholesClass.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);

            using (var cursor = FOGCursor.MakeSearchCursor(this.m_manholesClass, spatialFilter, true))
            {
                var manholeGroup = CurrentProject.Structure.ObjectGroupFactory.GetGroup("Manhole");
                foreach (IFeature feature in cursor.Features)
                {
                    var manhole = manholeGroup.GetObject(feature);
                    var pipesCollection = manhole.GetAssociatedObjects("Pipe");

                    // the pipe must exist and must not be logically deleted
                    if (pipesCollection.Count == 1 && pipesCollection[0].Status != FogObjectStatus.Deleted)
                    {
                        var pipe = pipesCollection[0];
                        // Copies let Perform edit the description's polyline without touching the
                        // stored Manhole and Pipe geometries.
                        var manholeGeometry = GeometryUtils.CreateCopy(manhole.Geometry) as IPoint;
                        var manholePipeLine = GeometryUtils.CreateCopy(pipe.Geometry) as IPolyline;

                        // True when this Manhole is the Pipe's FromManholeID, so the attribute
                        // From end is the one that moves.
                        result = new TargetDescription(manhole.OID, pipe.OID, manholeGeometry, manholePipeLine)
                        {
                            IsFromManholeSelected = manhole.ID == pipe.GetValue("FromManholeID") as string
                        };

                        bool isPipeGeometryCoOriented;
                        IPoint preceedingPipePoint;
                        // Finds which geometric end is nearest the Manhole and the vertex next to
                        // it; that vertex is the fixed start of the preview and of the split line.
                        this.AnalyzeInitialPipeAndManholeGeometries(manholeGeometry, manholePipeLine, result.IsFromManholeSelected, out isPipeGeometryCoOriented, out preceedingPipePoint);

                        result.IsPipeGeometryCoOriented = isPipeGeometryCoOriented;
                        result.PreceedingPipePoint = preceedingPipePoint;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Finds a non-full Pipe and its preceeding point using the provided selection geometry
        /// </summary>
        /// <param name="selection">Geometry of the selection</param>
        /// <returns>Target description filled with all the neccessary entries</returns>
        private TargetDescription LocateTargetFromPipes(IGeometry selection)
        {
            TargetDescription result = null;

            // Same projection and intersects filter as the Manhole search, now against the Pipe
            // class.
            GeometryUtils.Project(selection, this.m_pipesClass);
            var spatialFilter = GdbUtils.CreateSpatialFilter(string.Empty, string.Empty, selection, this.m_pipesClass.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);

            using (var cursor = FOGCursor.MakeSearchCursor(this.m_pipesClass, spatialFilter, true))
            {
                var objectGroups = CurrentProject.Structure.ObjectGroupFactory;
                var pipeElement = CurrentProject.Structure["Pipe"];

                var pipeGroup = objectGroups.GetGroup("Pipe");
                foreach (IFeature feature in cursor.Features)
                {
                    var manholeFrom = pipeElement.GetRowValue<string>(feature, "FromManholeID");
                    var manholeTo = pipeElement.GetRowValue<string>(feature, "ToManholeID");

                    // Only Pipes with exactly one Manhole ID filled qualify. Example: From set and
                    // To empty gives true; both set or both empty gives false and the Pipe is
                    // skipped.
                    if (string.IsNullOrEmpty(manholeFrom) ^ string.IsNullOrEmpty(manholeTo))
                    {
                        // Only the first associated Manhole is read.
                        var manholesCollection = pipeGroup.GetObject(feature).GetAssociatedObjects("Manhole"); // there must be only one
                        var manholeGeometry = manholesCollection[0].Geometry as IPoint;

                        var pipeFIG = feature.ShapeCopy as IPolyline;
                        // GeometryUtils.IsPolylineDirectionFromTo with the existing Manhole's
                        // point chooses ToPoint when true and FromPoint otherwise; the chosen end
                        // is passed to the description as its Manhole point.
                        var preceedingPipePoint = GeometryUtils.IsPolylineDirectionFromTo(pipeFIG, manholeGeometry, null) ? pipeFIG.ToPoint : pipeFIG.FromPoint;
                        preceedingPipePoint = GeometryUtils.CreateCopy(preceedingPipePoint);
                        // A Manhole OID of -1 makes the description mark IsManholeDummy, so
                        // Perform creates a new Manhole; IsFromManholeSelected is true when the
                        // existing Manhole is the To end, so the From end is free.
                        result = new TargetDescription(-1, feature.OID, preceedingPipePoint, pipeFIG)
                        {
                            IsFromManholeSelected = manholesCollection[0].ID == manholeTo
                        };

                        bool isPipeGeometryCoOriented;
                        IPoint preceedingPipePoint2;
                        // Called with the chosen end as the Manhole point, so the nearest end is
                        // that point itself and the preceding vertex is its neighbour.
                        this.AnalyzeInitialPipeAndManholeGeometries(preceedingPipePoint, pipeFIG, result.IsFromManholeSelected, out isPipeGeometryCoOriented, out preceedingPipePoint2);
                        result.IsPipeGeometryCoOriented = isPipeGeometryCoOriented;
                        result.PreceedingPipePoint = preceedingPipePoint2;

                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// isNextPointFrom is true when the Manhole point is no farther from FromPoint than from
        /// ToPoint, so a tie picks FromPoint, and co-orientation means the attribute end agrees
        /// with that nearest end. The preceding point is vertex 1 next to FromPoint or vertex
        /// PointCount-2 next to ToPoint; for a two-vertex Pipe that is the opposite end. It stays
        /// null below two points.
        /// </summary>
        private void AnalyzeInitialPipeAndManholeGeometries(IPoint manholePoint, IPolyline pipeLine, bool isFromManholeSelected,
                out bool isPipeGeometryCoOriented, out IPoint preceedingPipePoint)
        {
            var isNextPointFrom = GeometryUtils.GetDistanceBetweenTwoPoints(manholePoint, pipeLine.FromPoint)
                <= GeometryUtils.GetDistanceBetweenTwoPoints(manholePoint, pipeLine.ToPoint);

            isPipeGeometryCoOriented = isFromManholeSelected == isNextPointFrom;

            preceedingPipePoint = null;
            var pipeAsCollection = pipeLine as IPointCollection;
            if (pipeAsCollection != null && pipeAsCollection.PointCount >= 2)
            {
                if (isNextPointFrom)
                {
                    preceedingPipePoint = pipeAsCollection.get_Point(1);
                }
                else
                {
                    preceedingPipePoint = pipeAsCollection.get_Point(pipeAsCollection.PointCount - 2);
                }
            }
        }

        /// <summary>
        /// Removes selection on the map
        /// </summary>
        private void ClearSelectionOnMap()
        {
            // Both layers are cleared so the highlight from an earlier target does not remain.
            this.Context.DefaultMapContext.ClearSelection(this.m_manholesLayer);
            this.Context.DefaultMapContext.ClearSelection(this.m_pipesLayer);
        }

        /// <summary>
        /// Selects specified Manhole and Pipe on the map, highlights them
        /// </summary>
        private void SetSelectionOnMap(TargetDescription targetDescription)
        {
            if (targetDescription != null)
            {
                // Targets from the Pipe search carry Manhole OID -1, so for them only the Pipe is
                // highlighted.
                if (targetDescription.SelectedManholeOID >= 0)
                {
                    this.Context.DefaultMapContext.SelectFeature(this.m_manholesLayer, targetDescription.SelectedManholeOID, false);
                }

                this.Context.DefaultMapContext.SelectFeature(this.m_pipesLayer, targetDescription.SelectedPipeOID, false);
            }
        }

        /// <summary>
        /// Finds the projection of the manhole onto Pipes, of the source manhole does not exist, then the target point is
        /// just being returned.
        /// </summary>
        /// <param name="fromLinePoint">CONCRETE point search the projection for using this line</param>
        /// <param name="toLinePoint">POINTED point to search the projection for onto</param>
        /// <param name="splittedPipeOid">OID of the pipe intersected with the linie FROM maphole TO mapPoint</param>
        /// <returns>Split point</returns>
        private IPoint FindSplitPoint(IPoint fromLinePoint, IPoint toLinePoint, out int splittedPipeOid)
        {
            // Builds a one-segment polyline from the preceding vertex to the clicked point in the
            // Pipe class's reference, using copies so the callers' points are not projected.
            splittedPipeOid = -1;
            // construct line between FROM to TO
            var lineToAnalyze = new PolylineClass();
            lineToAnalyze.SpatialReference = GdbUtils.GetSpatialReference(this.m_pipesClass);
            fromLinePoint = GeometryUtils.CreateCopy(fromLinePoint);
            toLinePoint = GeometryUtils.CreateCopy(toLinePoint);
            GeometryUtils.Project(fromLinePoint, this.m_pipesClass);
            GeometryUtils.Project(toLinePoint, this.m_pipesClass);
            var lineFromTo = GeometryUtils.CreateLine(fromLinePoint, toLinePoint);
            ((ISegmentCollection)lineToAnalyze).AddSegment((ISegment)lineFromTo, ref GeometryUtils.Missing, ref GeometryUtils.Missing);

            // get features with which intersects the line
            double fromPointToPossibleSplitPointDistance = 0;
            IPoint possibleSplitPoint = null;

            // The filter excludes the Pipe being moved by OID, so only other Pipes crossed by the
            // line are candidates.
            var spatialFilter = GdbUtils.CreateSpatialFilter(string.Empty,
                string.Format("{0}<>{1}", this.m_pipesClass.OIDFieldName, this.m_targetDescription.SelectedPipeOID),
                lineToAnalyze, this.m_pipesClass.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);

            using (var cursor = FOGCursor.MakeSearchCursor(this.m_pipesClass, spatialFilter, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    var featureGeometry = feature.ShapeCopy;
                    // Intersecting with dimension 0 yields the crossing points as a point
                    // collection.
                    var intersectedObj = ((ITopologicalOperator)lineToAnalyze).Intersect(featureGeometry, esriGeometryDimension.esriGeometry0Dimension);
                    if (!GeometryUtils.IsNullOrEmpty(intersectedObj)
                        && intersectedObj is IGeometryCollection)
                    {
                        var intersectedCollection = intersectedObj as IGeometryCollection;
                        double distanceFromStartOfLine = 0;
                        double alongLineDistance = 0;
                        bool bRightSide = false;
                        for (var i = 0; i < intersectedCollection.GeometryCount; ++i)
                        {
                            var intersectedGeometry = (IPoint)intersectedCollection.get_Geometry(i);
                            var potentialSplitPoint = new PointClass();
                            // With asRatio true, QueryPointAndDistance writes the position along
                            // the line as a fraction of its length, 0 at the preceding vertex and
                            // 1 at the clicked point, into distanceFromStartOfLine, and the
                            // matching point on the line into potentialSplitPoint.
                            lineToAnalyze.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, intersectedGeometry, true, 
                                potentialSplitPoint, ref distanceFromStartOfLine, ref alongLineDistance, ref bRightSide);

                            // Keeps the crossing farthest along the line, which is the one nearest
                            // the click, across all Pipes. Example: crossings at 0.3 on one Pipe
                            // and 0.8 on another pick the 0.8 point and that Pipe's OID; the test
                            // is strict and starts at 0, so a crossing at exactly the preceding
                            // vertex is never picked.
                            if (distanceFromStartOfLine > fromPointToPossibleSplitPointDistance)
                            {
                                fromPointToPossibleSplitPointDistance = distanceFromStartOfLine;
                                possibleSplitPoint = potentialSplitPoint;
                                splittedPipeOid = feature.OID;
                            }
                        }
                    }
                }
            }

            // With no crossing, the clicked point, projected into the Pipe class, is the split
            // point and splittedPipeOid stays -1.
            if (possibleSplitPoint == null)
            {
                possibleSplitPoint = toLinePoint;
            }

            return possibleSplitPoint;
        }

        /// <summary>
        /// Returns TRUE if manhole exists TOLERANCE pixels from split point
        /// </summary>
        /// <param name="targetManhole">Split point in MXD.coordinates</param>
        /// <returns>Manhole existence</returns>
        private bool HasManholeNearby(IPoint targetManhole)
        {
            // TOLERANCE is turned into map units at the current zoom: the split point goes to
            // screen coordinates, 20 pixels are added to X, the result is mapped back, and the X
            // difference becomes the circle's radius. Example: at 0.5 map units per pixel the
            // radius is 10.
            System.Drawing.Point mouseSplitPoing = this.Context.DefaultMapContext.GetMouseCoordFromMapPoint(targetManhole);
            var pointOnPlus10 = this.Context.DefaultMapContext.GetMapPointFromMouseCoord(mouseSplitPoing.X + TOLERANCE, mouseSplitPoing.Y);
            GeometryUtils.Project(pointOnPlus10, targetManhole.SpatialReference);
            var tolerPolygon = GeometryUtils.CreateCirclePolygon(targetManhole, Math.Abs(targetManhole.X - pointOnPlus10.X));
            GeometryUtils.Calibrate(tolerPolygon, this.m_manholesClass);

            ISpatialFilter manholeFilter = null;
            try
            {
                // Any Manhole inside the circle counts except the selected one, which is the
                // Manhole being moved; for a target from the Pipe search the excluded OID is -1.
                manholeFilter = GdbUtils.CreateSpatialFilter(string.Empty,
                    string.Format("{0}<>{1}", this.m_manholesClass.OIDFieldName, this.m_targetDescription.SelectedManholeOID),
                    tolerPolygon, this.m_manholesClass.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);

                return GdbUtils.HasFeatures(this.m_manholesClass, manholeFilter);
            }
            finally
            {
                // The filter is released as a COM object whether or not HasFeatures throws.
                CommonUtils.ReleaseComObject(manholeFilter);
            }
        }

        #endregion

        #region Nested classes

        /// <summary>
        /// Represents an implementation of the description of the editing target
        /// </summary>
        private  class TargetDescription
        {
            /// <summary>
            /// Initializes a new instance 
            /// </summary>
            /// <param name="manholeOid"></param>
            /// <param name="pipeOid"></param>
            /// <param name="manholePoint"></param>
            /// <param name="pipePolyline"></param>
            public TargetDescription(int manholeOid, int pipeOid, IPoint manholePoint, IPolyline pipePolyline)
            {
                // IsManholeDummy is derived once from the Manhole OID: a negative OID means the
                // target came from the Pipe search; PreceedingPipePoint and
                // IsPipeGeometryCoOriented are set later by the search methods.
                this.SelectedManholeOID = manholeOid;
                this.SelectedPipeOID = pipeOid;
                this.SelectedPipeLine = pipePolyline;
                this.SelectedManholePoint = manholePoint;
                this.IsManholeDummy = manholeOid < 0;
            }

            /// <summary>
            /// Selected Manhole OID
            /// </summary>
            public int SelectedManholeOID { get; set; }

            /// <summary>
            /// Selected Pipe OID
            /// </summary>
            public int SelectedPipeOID { get; set; }

            /// <summary>
            /// Selected Manhole's point
            /// </summary>
            public IPoint SelectedManholePoint { get; set; }

            /// <summary>
            /// Only point, which precedes the split-point according to the Manhole <=> Pipe direction
            /// </summary>
            public IPoint PreceedingPipePoint { get; set; }

            /// <summary>
            /// Selected Pipe's polyline
            /// </summary>
            public IPolyline SelectedPipeLine { get; set; }

            /// <summary>
            /// Determines, which order-edge of the Pipe is free: starting or finishing
            /// </summary>
            public bool IsFromManholeSelected { get; set; }

            /// <summary>
            /// When selection was made from Pipe class, there is no manhole, which does not exist yet
            /// </summary>
            public bool IsManholeDummy { get; set; }

            /// <summary>
            /// Orientation of geometry data of the pipe and the manhole, according to the pipe's attributive part
            /// </summary>
            public bool IsPipeGeometryCoOriented { get; set; }
        }

        /// <summary>
        /// Blocks the tool's input
        /// </summary>
        private class InterruptionBlocker : IDisposable
        {
            /// <summary>
            /// Reference to the tool owning
            /// </summary>
            private SplitAndPasteTool m_parent;

            /// <summary>
            /// Initializes a new instance of the InterruptionBlocker class
            /// </summary>
            public InterruptionBlocker(SplitAndPasteTool parent)
            {
                // Raises the owner's NoInterruption flag for the life of this object, which
                // OnMouseDown scopes with a using block.
                this.m_parent = parent;
                this.m_parent.NoInterruption = true;
            }

            /// <summary>
            /// Frees resources
            /// </summary>
            public void Dispose()
            {
                // Lowers the flag and drops the owner reference; the flag is a plain boolean, not
                // a count, so blockers are meant to be used one at a time.
                this.m_parent.NoInterruption = false;
                this.m_parent = null;
            }
        }

        #endregion
    }
}
