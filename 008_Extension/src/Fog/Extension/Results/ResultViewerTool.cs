/*
 * Implements a map tool that shows simulation results for the network item the user picks with a
 * rectangle. A click starts a rectangle selection. When it ends, OnStopSelect projects the
 * rectangle into the spatial reference of the feature class named by the selected time series
 * description. LocateNearestId then finds the matching item IDs and asks the user to choose one if
 * there are several. The chosen ID goes to the abstract ShowResultInfo. Subclasses supply that
 * method and the caption of the choice dialog.
 */
using ESRI.ArcGIS.Geometry;
using Fog.Extension;
using Fog.Extension.Impl;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.GUI;
using FOG.Project.Network.Location;
using System;
using System.Windows.Forms;

namespace Fog.Extension.Results
{
    /// <summary>
    /// Base class for a tool that shows results about a selected network object.
    /// </summary>
    public abstract class ResultViewerTool : FogMxTool
    {
        protected ResultViewerTool()
        {
            // The cross cursor signals that the tool expects a map drag.
            CurrentCursor = Cursors.Cross;
        }

        protected override void OnClicked()
        {
            // Each click creates a new rectangle selection with this tool passed in. OnDeactivate
            // ends it again.
            m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
        }

        public override bool OnDeactivate()
        {
            if (m_mapSelection != null)
            {
                // Ends any selection still in progress; nulling the field means the next click
                // starts fresh.
                m_mapSelection.BreakSelect();
                m_mapSelection = null;
            }
            return base.OnDeactivate();
        }

        protected override bool IsEnabled()
        {
            // The tool is available only when a simulation exists and a time series description is
            // selected, so the lookups in SelectResultsBySearchPolygon need no null checks on
            // these members.
            return base.IsEnabled()
                   && CurrentProject.Structure.Simulation != null
                   && CurrentProject.Structure.SimulationTimeSeriesTypes != null
                   && CurrentProject.Structure.SimulationTimeSeriesTypes.Count > 0 
                   && CurrentProject.Structure.SimulationTimeSeriesTypes.SelectedDescription != null;
        }

        public override void OnStopSelect(IGeometry selection)
        {
            try
            {
                // The wait cursor stays shown for the projection, the lookup and the display;
                // disposing the helper at the end of the block restores it.
                using (var helper = new WaitCursorHelper().Start(false))
                {
                    base.OnStopSelect(selection);

                    SelectResultsBySearchPolygon(selection);
                }
            }

            catch (OperationAbortedException)
            {
                // Raised by LocateNearestId when the user cancels the choice dialog, so a cancel
                // ends silently.
                ;
            }
            catch (InvalidOperationException ex)
            {
                // Expected failures show their own message as a warning; any other exception goes
                // to the generic error message below.
                Context.ShowWarningMessage(ex.Message);
            }
            catch (Exception exc)
            {
                Context.ShowUnknownErrorMessage(exc);
            }
        }

        protected abstract string ChooseSingleElementDialogCaption { get; }

        protected virtual void SelectResultsBySearchPolygon(IGeometry selection)
        {
            // A negative index means no time series type is current, so nothing is looked up.
            if (CurrentProject.Structure.SimulationTimeSeriesTypes.CurrentIndex < 0)
                return;

            var timeSeriesDescription = CurrentProject.Structure.SimulationTimeSeriesTypes.SelectedDescription;
            var objectClassName = timeSeriesDescription?.ObjectClassName;
            // Without an object class the search has no feature class to use, so the pick is
            // ignored.
            if (string.IsNullOrEmpty(objectClassName))
                return;

            var fogElement = CurrentProject.Structure[objectClassName];

            // project the selection geometry if required to avoid exceptions
            GeometryUtils.Project(selection, fogElement.ESRIFeatureClass);

            // locate the nearest id
            var itemId = LocateNearestId(selection, fogElement);

            // itemId is null when nothing was found or the dialog gave no group or ID; it is
            // passed on unchanged.
            ShowResultInfo(timeSeriesDescription, itemId);
        }

        protected abstract void ShowResultInfo(IFogTimeSeriesDescription selectedDescription, string itemId);

        private string LocateNearestId(IGeometry selection, IFogElement fogElement)
        {
            FogElementItemsLocator locator = new FogElementItemsLocator(fogElement.Structure);

            // With zero matches the method returns null, with one match it returns that ID
            // directly, and with two or more it shows a dialog.
            IFogGroupObjectNamesList nearestList = locator.Find(fogElement.InternalName, selection);
            if (nearestList.Count == 0) return null; // no TS available
            if (nearestList.Count == 1) return nearestList[0].ID; // unique TS available

            // if several TS are available we will ask the user which one he wants to see.
            IFOGObjectNameSelection selectionEntry = new FOGObjectNameSelection();
            selectionEntry.Add(nearestList);

            using (var dialog = new FOGIntermediateIdentifyForm(CurrentProject, selectionEntry))
            {
                dialog.Text = ChooseSingleElementDialogCaption;
                // Any result other than OK throws OperationAbortedException, which OnStopSelect
                // swallows.
                if (dialog.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
                {
                    // Lets pending window messages be processed now that the dialog has closed.
                    System.Windows.Forms.Application.DoEvents();
                    // The ID is used only if both a group and an ID were picked; otherwise the
                    // method falls through to null.
                    if (!string.IsNullOrEmpty(dialog.SelectedGroupName) && !string.IsNullOrEmpty(dialog.SelectedId))
                    {
                        return dialog.SelectedId;
                    }
                }
                else
                    throw new OperationAbortedException();
            }
            return null;
        }
    }
}
