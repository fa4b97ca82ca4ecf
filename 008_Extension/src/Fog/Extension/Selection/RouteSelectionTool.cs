/*
 * Map tool that drives RouteFunctionality from rectangle selections. A click starts a rectangle
 * selection and a new route for the current project. Each finished rectangle is turned into as
 * many route steps as PerformStep will take, after which the OIDs are copied into the project's
 * routing selection and both layers are redrawn. Escape clears the route, and deactivation or a
 * project change disposes it.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using Fog.Extension.Impl;

namespace Fog.Extension.Selection
{
    public abstract class RouteSelectionTool : FogMxTool
    {
        #region Variables

        private RouteFunctionality m_routeFunctionality;

        #endregion

        #region Ctor

        public RouteSelectionTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "Fog.Extension.Selection.res.RouteSelectionTool.bmp";

            ResetCaptionMessageTooltip();
            CommandName = "FOG.Selection.RouteSelectionTool";
        }

        #endregion

        #region FogMxTool Member

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                     FOG.Extension.Properties.Resources.ROUTE_SELECTION_TOOL);
        }

        protected override void OnClicked()
        {
            // Each click replaces the selection object and the route and adds a SelectionChanged
            // subscription; ReleaseAll undoes all three.
            m_mapSelection = new FogMapSimpleSelectionByRectangle((ESRI.ArcGIS.ArcMapUI.IMxApplication)Context.Application, this);
            m_routeFunctionality = new RouteFunctionality(CurrentProject);
            Extension.ActiveViewEvents.SelectionChanged +=
                new IFOGActiveViewEvents_SelectionChangedEventHandler(SelectionChanged);
        }

        /// <summary>
        /// Returning true marks the right click as handled, which in ArcObjects suppresses the
        /// default context menu while the tool is active.
        /// </summary>
        public override bool OnContextMenu(int x, int y)
        {
            return true;
        }

        public override bool OnDeactivate()
        {
            ReleaseAll();
            return true;
        }

        protected override void OnCurrentProjectChanged()
        {
            // The route is bound to the project it was created for, so a project switch drops it
            // until the next click.
            ReleaseAll();
        }

        public override void OnKeyDown(int keyCode, int shift)
        {
            if (keyCode == (int)Keys.Escape && m_routeFunctionality != null)
            {
                m_routeFunctionality.ClearSelection();
            }
        }

        public override void OnStopSelect(IGeometry selection)
        {            
            if (m_routeFunctionality == null)
                return;

            try
            {
                using (new FOG.Project.GUI.WaitCursorHelper().Start(false))
                {
                    // With no manhole yet, this rectangle starts a new route, so any leftover
                    // selection on the two layers is cleared first.
                    if (m_routeFunctionality.LastSelectedManholeOID < 0)
                    {
                        m_routeFunctionality.ClearSelection();
                    }

                    int res;
                    int previousRes = 0;
                    int counter = 0;
                    // Each pass hands PerformStep the previous result. The loop ends on 0, or when
                    // a 1 and a -1 follow each other, so an extend and an undo cannot alternate.
                    // Example: results 1, 1, 0 give a counter of 2, and results 1, -1 stop with a
                    // counter of 2.
                    while ((res = m_routeFunctionality.PerformStep(selection, previousRes))!=0)
                    {
                        counter++;
                        if ((res + previousRes) == 0)
                            break;
                        previousRes = res;
                    }
                    // Skipped when no step was made; the first-manhole pass returns 0 and does its
                    // own redraw inside RouteFunctionality.
                    if (counter>0)
                    {
                        IFogRoutingSelectionOids routingSelectionOids = CurrentProject.Structure.ObjectGroupFactory.RoutingSelection;
                        routingSelectionOids.SelectedManholeOids = m_routeFunctionality.SelectedManholeOIDs;
                        routingSelectionOids.SelectedPipeOids = m_routeFunctionality.SelectedPipeOIDs;
                        var pipeLayer = CurrentProject.Structure["Pipe"].ESRIFeatureLayer;
                        Context.DefaultMapContext.Refresh(pipeLayer,
                                                          esriViewDrawPhase.esriViewGeoSelection);
                        Context.DefaultMapContext.RefreshTocSelectionView(pipeLayer);
                        var manholeLayer = CurrentProject.Structure["Manhole"].ESRIFeatureLayer;
                        Context.DefaultMapContext.Refresh(manholeLayer,
                                                          esriViewDrawPhase.esriViewGeoSelection);
                        Context.DefaultMapContext.RefreshTocSelectionView(manholeLayer);
                    }

                    // If not even the first manhole could be chosen, for example because the
                    // rectangle hit none or several, the map selection is broken off.
                    if (m_routeFunctionality.LastSelectedManholeOID < 0)
                    {
                        m_mapSelection.BreakSelect();
                    }
                }
            }
            catch (FogValidationException exception)
            {
                Context.ShowWarningMessage(exception.Message);
            }
            catch (Exception exception)
            {
                Context.ShowUnknownErrorMessage(exception);
            }
        }
	
        #endregion

        #region Internal Funcs

        private void SelectionChanged()
        {
            if (m_mapSelection != null)
            {
                // The selection is broken off when there is no project or when neither layer has
                // anything selected.
                if ((CurrentProject == null) ||
                    ((!CurrentProject.Structure["Manhole"].IsExistSelection)
                     && (!CurrentProject.Structure["Pipe"].IsExistSelection)))
                {
                    m_mapSelection.BreakSelect();
                }
            }
        }

        private void ReleaseAll()
        {
            // Dispose also unsubscribes the route. The fresh delegate below matches the earlier
            // subscription, because delegates over the same target and method compare equal.
            if (m_routeFunctionality != null)
            {                
                m_routeFunctionality.Dispose();
                m_routeFunctionality = null;
            }
            m_mapSelection = null;
            if (Extension != null)
            {
                Extension.ActiveViewEvents.SelectionChanged -= new IFOGActiveViewEvents_SelectionChangedEventHandler(SelectionChanged);
            }
        }

        #endregion
    }
}
