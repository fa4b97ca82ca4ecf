/*
 * Lets the user pick a manhole or pipe with a search geometry and shows its time series.
 * SelectResultsBySearchPolygon hands the geometry to LocateObjectToShow, which searches both
 * element types and takes a single hit directly or otherwise asks the user in a dialog. The chosen
 * element name and ID then go to ShowResultInfo. The tool is enabled only when a project, a
 * current user and a simulation that can show time series all exist.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.Network.Location;
using Fog.Extension.Results;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Fog.HystemExtran.Extension.Results
{
#pragma warning disable CA1416 // Validate platform compatibility

    [ComVisible(true), Guid("abba2f04-13eb-4d62-9f61-6a276d2d1893")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Results.TimeSeriesViewerTool")]
    public sealed class TimeSeriesViewerTool : Fog.Extension.Results.TimeSeriesViewerTool
    {
        public TimeSeriesViewerTool()
            : base()
        {
            CommandName = nameof(Fog) + "_" +
                          nameof(HystemExtran) + "_" +
                          nameof(Extension) + "_" +
                          nameof(Results) + "_" +
                          nameof(TimeSeriesViewerTool);
        }

        /// <summary>
        /// Each check runs only after the object it reads from has been found non-null.
        /// </summary>
        protected override bool IsEnabled()
            => CurrentProject != null
            && Extension.ConfigurationManager.CurrentUser != null
            && CurrentProject.Structure.Simulation != null
            && CurrentProject.Structure.Simulation.ResultManager.CanShowTimeSeries;

        protected override void SelectResultsBySearchPolygon(IGeometry selection)
        {
            string elementInternalName, id;
            LocateObjectToShow(selection, out elementInternalName, out id);
            // Nothing is shown when no object was chosen, for example when the search hit nothing
            // or the dialog returned an empty group or ID.
            if (elementInternalName == null || id == null)
                return;

            // The description carries only the element name; both numeric arguments are zero and
            // both string arguments are empty.
            IFogTimeSeriesDescription description = new FogTimeSeriesDescription(0,
                                                                            0,
                                                                            elementInternalName,
                                                                            string.Empty,
                                                                            string.Empty);
            ShowResultInfo(description, id);
        }

        /// <summary>
        /// Leaves both outputs null when nothing is chosen, and throws OperationAbortedException
        /// when the user cancels the dialog.
        /// </summary>
        private void LocateObjectToShow(IGeometry selection, out string elementName, out string id)
        {
            elementName = null;
            id = null;
            IFogElement manholeElement;
            manholeElement = CurrentProject.Structure["Manhole"];
            IFogElement pipeElement;
            pipeElement = CurrentProject.Structure["Pipe"];
            IFogGroupObjectNamesList manholesByGeometry;
            manholesByGeometry = new FogElementItemsLocator(manholeElement.Structure).Find(manholeElement.InternalName, selection);
            IFogGroupObjectNamesList pipesByGeometry;
            pipesByGeometry = new FogElementItemsLocator(manholeElement.Structure).Find(pipeElement.InternalName, selection);

            if (manholesByGeometry.Count == 0 && pipesByGeometry.Count == 0)
                return;
            // A single manhole wins even when pipes were hit as well, so 1 manhole and 3 pipes
            // gives the manhole. A single pipe is taken only when no manhole was hit.
            if (manholesByGeometry.Count == 1)
            {
                elementName = "Manhole";
                id = manholesByGeometry[0].ID;
                return;
            }
            else if (manholesByGeometry.Count == 0 && pipesByGeometry.Count == 1)
            {
                elementName = "Pipe";
                id = pipesByGeometry[0].ID;
                return;
            }

            // Remaining cases, such as 2 manholes, or 0 manholes and 2 pipes, combine all hits for
            // the user to choose from.
            IFOGObjectNameSelection objectsSelected;
            objectsSelected = new FOGObjectNameSelection();
            objectsSelected.Add(manholesByGeometry);
            objectsSelected.Add(pipesByGeometry);

            using (FOGIntermediateIdentifyForm form = new FOGIntermediateIdentifyForm(CurrentProject, objectsSelected))
            {
                form.Text = ChooseSingleElementDialogCaption;
                // Any result other than OK throws instead of returning nulls, so the caller's null
                // check is never reached.
                if (form.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
                {
                    // Processes queued window messages, such as repaints left by the closed
                    // dialog, before returning.
                    System.Windows.Forms.Application.DoEvents();
                    // An OK with an empty group or ID leaves both outputs null.
                    if (!String.IsNullOrEmpty(form.SelectedGroupName) && !String.IsNullOrEmpty(form.SelectedId))
                    {
                        elementName = form.SelectedGroupName;
                        id = form.SelectedId;
                        return;
                    }
                }
                else
                    throw new OperationAbortedException();
            }
        }
    }

#pragma warning restore CA1416 // Validate platform compatibility
}
