/*
 * Implements a map tool that builds a route selection between manholes step by step. Activation
 * creates a rectangle selection and a RouteFunctionality for the current project, and subscribes
 * to the view's selection changes. Each finished rectangle goes through PerformStep. When a step
 * reports a change, the chosen manhole and pipe object IDs are copied into the project's routing
 * selection, and both layers are redrawn. Escape clears the route. ReleaseAll disposes the helper
 * and unsubscribes; deactivation and a project change both call it.
 */
using System;
using System.Windows.Forms;
using Fog.Extension;
using Fog.Extension.Impl;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using FOG.Common.Controls;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.GUI;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Extension.Properties;

namespace Fog.Extension.Selection
{
    /// <summary>
    /// Represents the tool that selects manholes between the last two 
    /// selected manholes step by step 
    /// </summary>
    public abstract class StepRouteSelectionTool : FogMxTool
    {


        public StepRouteSelectionTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "Fog.Extension.Selection.res.StepRouteSelectionTool.bmp";
            ResetCaptionMessageTooltip();

            CommandName = "FOGDesign_StepRouteSelectionTool";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(
            (ProjectTypes)(-1),
             FOG.Extension.Properties.Resources.STEP_ROUTE_SELECTION_TOOL
            );
        }

        #region FogMxTool-Members
        protected override void OnClicked()
        {
            m_mapSelection = new FogMapSimpleSelectionByRectangle((ESRI.ArcGIS.ArcMapUI.IMxApplication)Context.Application, this);

            // The helper is bound to the project current at click time; OnCurrentProjectChanged
            // drops it through ReleaseAll.
            m_routeFunctionality = new RouteFunctionality(CurrentProject);

            // ReleaseAll removes this handler again.
            Extension.ActiveViewEvents.SelectionChanged += new FOG.Interfaces.IFOGActiveViewEvents_SelectionChangedEventHandler(SelectionChanged);
        }

        public override bool OnDeactivate()
        {
            ReleaseAll();
            // Deactivation always succeeds once everything has been released.
            return true;
        }

        protected override void OnCurrentProjectChanged()
        {
            ReleaseAll();           
        }

        public override void OnKeyDown(int keyCode, int shift)
        {
            // Escape clears the route but keeps the helper and the rectangle selection, so
            // selecting can go on.
            if (keyCode == (int)Keys.Escape && m_routeFunctionality != null)
                m_routeFunctionality.ClearSelection();
        }

        public override void OnStopSelect(IGeometry selection)
        {
            // The helper is null before the first click and after ReleaseAll, and then a rectangle
            // is ignored.
            if (m_routeFunctionality == null)
                return;

            try
            {
                using (var helper = new WaitCursorHelper().Start(false))
                {
                    // A negative last manhole ID means no route has been started, so any old
                    // selection is cleared first.
                    if (m_routeFunctionality.LastSelectedManholeOID < 0)
                        m_routeFunctionality.ClearSelection();

                    // A non-zero result is taken as a change in the route.
                    if (m_routeFunctionality.PerformStep(selection, 0) != 0)
                    {
                        IFogRoutingSelectionOids selectionEntry = CurrentProject.Structure.ObjectGroupFactory.RoutingSelection;
                        // Both ID sets are copied on every change so the routing selection always
                        // matches the helper.
                        selectionEntry.SelectedManholeOids = m_routeFunctionality.SelectedManholeOIDs;
                        selectionEntry.SelectedPipeOids = m_routeFunctionality.SelectedPipeOIDs;

                        var pipeLayer = CurrentProject.Structure["Pipe"].ESRIFeatureLayer;
                        // Redraws only the selection phase of the pipe layer and then updates its
                        // table-of-contents selection view. The manhole layer gets the same
                        // treatment below.
                        Context.DefaultMapContext.Refresh(pipeLayer, esriViewDrawPhase.esriViewGeoSelection);
                        Context.DefaultMapContext.RefreshTocSelectionView(pipeLayer);

                        var manholeLayer = CurrentProject.Structure["Manhole"].ESRIFeatureLayer;
                        Context.DefaultMapContext.Refresh(manholeLayer, esriViewDrawPhase.esriViewGeoSelection);
                        Context.DefaultMapContext.RefreshTocSelectionView(manholeLayer);

                    }
                    // If no manhole is held after the step, the pending rectangle selection is
                    // ended.
                    if (m_routeFunctionality.LastSelectedManholeOID < 0)
                        m_mapSelection.BreakSelect();
                }
            }
            catch (FogValidationException ex)
            {
                // Validation failures show their message as a warning; any other exception goes to
                // the generic error message.
                Context.ShowWarningMessage(ex.Message);
            }
            catch (Exception exc)
            {
                Context.ShowUnknownErrorMessage(exc);
            }
        }
        #endregion

        private void SelectionChanged()
        {   
            // Fires when the view selection changes. If neither the manhole nor the pipe layer has
            // a selection any more, the pending rectangle selection is ended.
            if (m_mapSelection != null && !CurrentProject.Structure["Manhole"].IsExistSelection
                    && !CurrentProject.Structure["Pipe"].IsExistSelection)
            {
                m_mapSelection.BreakSelect();
            }
        }
        
        private void ReleaseAll()
        {
            if (m_routeFunctionality != null)
            {
                m_routeFunctionality.Dispose();
                m_routeFunctionality = null;
            }
            m_mapSelection = null;
            // Extension may be null during teardown. Removing a new delegate works because
            // delegates compare equal when they have the same target and method.
            if(Extension != null)
                Extension.ActiveViewEvents.SelectionChanged -= new FOG.Interfaces.IFOGActiveViewEvents_SelectionChangedEventHandler(SelectionChanged);
        }

        /// <summary>
        /// Null outside an activation; OnStopSelect and OnKeyDown check for that.
        /// </summary>
        private RouteFunctionality m_routeFunctionality;
    }
}
