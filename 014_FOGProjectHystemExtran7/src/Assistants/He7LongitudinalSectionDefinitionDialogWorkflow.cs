/*
 * Opens a longitudinal-section editor for the sewer network and writes the edited sections back to
 * the project when the dialog is confirmed. RunUnsafe builds a native object model that holds only
 * the pipes and manholes these sections need: the edges stored in each section, their end nodes,
 * any pipes crossing them and the pipes next to them. It then shows the form non-modally. While
 * the form is open, the model is shared state that several methods extend: the map-selection
 * callbacks, the missing-edge handler and the layout button all add to it. Closing the form
 * imports the results if the user confirmed with OK, then disposes the model.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Assistants.DialogWrapper;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjects.StringListParser;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.Laengsschnitt.Export;
using Evdania.Logger;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using CommonResources = FOG.Common.Properties.Resources;

namespace FOG.Project.HystemExtran7.Assistants
{
    /// <summary>
    ///     Opens the longitudinal section definition dialog.
    /// </summary>
    internal class He7LongitudinalSectionDefinitionDialogWorkflow : He7NativeAssistant, INetzansichtULF
    {
        /// <summary>
        /// Native model shared by every callback while the form is open; RunUnsafe creates it and
        /// the Closed handler disposes it and sets it back to null.
        /// </summary>
        private IHe7NativeObjectModel m_nativeModel;
        private FrmEvdaniaLaengsschnitt m_form;
        /// <summary>
        /// Kept so the creation-success handler can tell whether this drawer took part in a run and
        /// can read its Result.
        /// </summary>
        private CairoDrawer m_cairoDrawer;
        private CloseOnProjectClosedMediator m_closeOnProjectClosedMediator;
        
        /// <summary>
        /// Static, so one display window is shared across every instance of this workflow; a new
        /// drawing replaces it and keeps its bounds.
        /// </summary>
        static FrmEvdaniaLaengsschnittAnzeige m_anzeige;

        public He7LongitudinalSectionDefinitionDialogWorkflow(IFogStructure structure) : base(structure) { }

        /// <summary>
        /// Only one editor at a time: if a longitudinal-section form is already open, it is brought
        /// to the front and nothing else runs.
        /// </summary>
        protected override void RunUnsafe()
        {
            // Check Wether a form is already opened
            foreach (var f in Application.OpenForms)
            {
                if (f is FrmEvdaniaLaengsschnitt)
                {
                    ((Form)f).Activate();
                    return;
                }
            }

            // The sections chosen here decide which object types the native model contains; the
            // element filter comes from GetExportOptions.
            var tmpOptions = new ExportToHe7NativeOptions(m_structure.Project);

            tmpOptions.AddNetworkElementsSection();

            tmpOptions.AddStreets();

            tmpOptions.AddLongitudinalSectionSection();
            tmpOptions.AddSettlementTypes();

            tmpOptions.AddSpecialCrossSections();
            tmpOptions.AddOpenChannels();

            var tmpExportOptions = GetExportOptions();

            m_nativeModel = ExportToHe7NativeObjectModel(tmpOptions, tmpExportOptions);

            // Each pipe is checked separately and failures are swallowed, so one faulty pipe does
            // not stop the dialog from opening.
            var extransimulationManager = new ExtranSimulationManager();
            foreach (var rohr in m_nativeModel.NativeObjectModel.GetList<RohrDO>())
            {
                try
                {
                    extransimulationManager.CheckRohr(rohr);
                }
                catch
                {
                    // ignored
                }
            }

            // Adds a configuration named "Configuration" when none exists, so the form always has
            // at least one to work with.
            if (m_nativeModel.GetList<EvdaniaLaengsschnittKonfigurationDO>().Count == 0)
            {
                m_nativeModel.NativeObjectModel.CreateEntity<EvdaniaLaengsschnittKonfigurationDO>().Name =
                    "Configuration";
            }

            InitializeEditorManager(m_nativeModel.NativeObjectModel);

            // The workflow itself is passed as NetzansichtSelector, so the form calls back into
            // GetAdjacentEdges, ZoomToKanten, SelectKanten and GetAvailableResultDBs.
            m_form = new FrmEvdaniaLaengsschnittForFog
            {
                NetzansichtSelector = this,
                ExtranSystem = m_nativeModel.NativeObjectModel,
                Icon = AssistentIcon
            };

            var adapters = new List<IEvdaniaExportAdapter>();

            m_cairoDrawer = new CairoDrawer();
            adapters.Add(m_cairoDrawer);

            var dxfDrawer = new DxfDrawer();
            adapters.Add(dxfDrawer);

            m_form.AttachExportAdapters(adapters);

            m_form.OnLaengsschnittKantenMissing += FormOnOnLaengsschnittKantenMissing;
            m_form.OnLaengsschnittCreationSuccess += FormOnLaengsschnittCreationSuccess;

            m_form.OnFOGDesignLaengsschnittButtonClicked += FormOnOnFogLayoutLaengsschnittButtonClicked;

            // The Closed handler does the import and the cleanup, and it unsubscribes every
            // handler attached here.
            m_form.Closed += ImportResultsAndDisposeNativeObjectModel;

            // The mediator gets the form and the project repository and is disposed together with
            // the model when the form closes.
            m_closeOnProjectClosedMediator = new CloseOnProjectClosedMediator {Dialog = m_form};
            m_closeOnProjectClosedMediator.Initialialize(m_structure.Extension.ProjectRepository);

            // Non-modal, so the user can keep selecting pipes on the map while the dialog stays
            // open.
            m_form.Show(m_appContext.ApplicationWnd);
        }

        /// <summary>
        /// Passes the section name from the event to ShowPlanningLongitudinalSection, which imports
        /// first and then loads that section into the profile manager.
        /// </summary>
        private void FormOnOnFogLayoutLaengsschnittButtonClicked(object sender,
            FOGLayoutLaengsschnittBtnClickedEventArgs fogLayoutLaengsschnittBtnClickedEventArgs)
        {
            var name = fogLayoutLaengsschnittBtnClickedEventArgs.Laengsschnitt;
            ShowPlanningLongitudinalSection(name);
        }


        /// <summary>
        /// Only runs for the Cairo drawer, because only its Result can be shown in the display
        /// window; DXF output is not shown here.
        /// </summary>
        private void FormOnLaengsschnittCreationSuccess(object senser, EvdaniaLaengsschnittCreatedEventArgs args)
        {
            if (args.AdaptersUsed.Contains(m_cairoDrawer))
            {
                Size size = new Size();
                Point location = new Point();
                FormWindowState state = FormWindowState.Normal;
                bool resetBounds = false;
                // When a display window is already open, its size, location and window state are
                // saved before it is closed, so the new one opens in the same place.
                if (m_anzeige != null)
                {
                    size = m_anzeige.Size;
                    location = m_anzeige.Location; 
                    state = m_anzeige.WindowState;
                    resetBounds = true;
                    m_anzeige.Close();
                }

                m_anzeige = new FrmEvdaniaLaengsschnittAnzeige(args.DrawnLaengsschnitt, m_cairoDrawer.Result)
                {WindowState = FormWindowState.Normal,
                    Icon = AssistentIcon
                };

                // Kept hidden while it is shown and its bounds are restored, so it does not first
                // appear at its default position.
                m_anzeige.Visible = false;
                m_anzeige.Show(m_appContext.ApplicationWnd);
                if (resetBounds)
                {
                    m_anzeige.Location = location;
                    m_anzeige.Size = size;
                    m_anzeige.WindowState = state;
                }
                m_anzeige.Visible = true;
            }
        }

        /// <summary>
        /// The form reports edge names it cannot find in the model. They are put into a set to drop
        /// duplicates and are then exported into the model with their nodes, crossing pipes and
        /// neighbours.
        /// </summary>
        private void FormOnOnLaengsschnittKantenMissing(object sender, EvdaniaLaengsschnittKantenMissingEventArgs evdaniaLaengsschnittKantenMissingEventArgs)
        {
            var missingEdges = evdaniaLaengsschnittKantenMissingEventArgs.KantenNames;
            var missiongEdgesSet = new HashSet<string>();
            foreach (var edge in missingEdges)
            {
                missiongEdgesSet.Add(edge);
            }
            LoadNewEgdesToObjectModel(missiongEdgesSet);
        }

        private void ImportResultsAndDisposeNativeObjectModel(object sender, EventArgs args)
        {
            // Only confirmation with OK imports. Every close path runs the finally block, so
            // disposal and unsubscribing always happen.

            // Importier bitte deine Objekte
            try
            {
                // Cancel or any other DialogResult skips the import, and every change made in the
                // model is thrown away.
                if (((Form)sender).DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    ImportResults();
                }
            }
            catch (FogWorkspaceStartEditingException ex)
            {
                // The message from a failed start of editing is followed by a blank line and a
                // resource text for the user.
                string strError = ex.Message + Environment.NewLine + Environment.NewLine + Resources.DATA_FRAME_SHIFT_ERROR;
                m_appContext.ShowErrorMessage(strError);
            }
            catch (Exception ex)
            {
                m_appContext.ShowUnknownErrorMessage(ex);
            }
            finally
            {
                // Runs even when the import fails, so the model, the mediator and the form are
                // always released after any close.
                m_nativeModel.Dispose();
                m_nativeModel = null;
                m_closeOnProjectClosedMediator.Dispose();

                // Unregister events
                m_form.OnLaengsschnittKantenMissing -= FormOnOnLaengsschnittKantenMissing;
                m_form.OnFOGDesignLaengsschnittButtonClicked -=
                    FormOnOnFogLayoutLaengsschnittButtonClicked;
                m_form.OnLaengsschnittCreationSuccess -= FormOnLaengsschnittCreationSuccess;
                m_form.Closed -= ImportResultsAndDisposeNativeObjectModel;

                m_form.Dispose();
            }
        }

        /// <summary>
        /// Called on an OK close and also before a section is shown in the layout, so the project
        /// always reflects the current state of the model.
        /// </summary>
        private void ImportResults()
        {
            // Unnamed longitudinal sections get a numeric name that is not used yet.
            var ids = m_nativeModel.GetAllIdsOfExactType<EvdaniaLaengsschnittDO>();
            foreach (var section in m_nativeModel.GetList<EvdaniaLaengsschnittDO>())
            {
                if (string.IsNullOrEmpty(section.Name))
                {
                    // Counts up from 0 until it finds an ID not yet in use. Example: with IDs
                    // {"0","1","Main"}, the first unnamed section gets "2". That name is then
                    // added to ids, so the next unnamed section gets "3".
                    var candidate = 0;
                    while (ids.Contains(Convert.ToString(candidate)))
                    {
                        candidate ++;
                    }

                    section.Name = candidate.ToString();
                    ids.Add(section.Name);
                }
            }

            // NewOrReplace with only the two longitudinal-section sections, so network elements
            // exported into the model are not written back.
            var importOptions = new ImportFromHe7NativeOptions {ImportMode = He7NativeImportExportMode.NewOrReplace};

            importOptions.AddLongitudinalSectionConfigurationSection();
            importOptions.AddLongitudinalSectionDefinitionSection();

            ImportFromHe7NativeObjectModel(m_nativeModel, importOptions, Resources.LONGITUDINAL_SECTION_CONFIG);
        }

        /// <summary>
        ///     Nachgeben von Optionen für den Export nach Hystem Extran
        /// </summary>
        private ExportToHe7SpecialOptions GetExportOptions()
        {
            // Sets both flags to false, the same values that LoadNewEgdesToObjectModel uses.
            var expOptions = new ExportToHe7SpecialOptions(false, false);

            var nodeFilterList = new HashSet<string>();
            var edgeFilterList = new HashSet<string>();

            var sectionElement = m_structure["LongitudinalSections"];
            // Reads every row of the LongitudinalSections table, because no filter is given.
            using (var cursor = FOGCursor.MakeSearchCursor(sectionElement, null, true))
            {
                foreach (var row in cursor.Rows)
                {
                    // The Content blob is turned into a string and decoded into a sequence of IDs.
                    var pathItems =
                        PfadCsvParser.Decode(
                            FogBlobConverter.ConvertToString(
                                sectionElement.GetRowValue(row, "Content"))).ToArray();
                    var edges = new HashSet<string>();
                    // Only odd positions are used as edge IDs. Example: [N1, E1, N2, E2, N3] gives
                    // {E1, E2}. Nodes are found again through CompleteNodes rather than read from
                    // the even positions.
                    for (var i = 1; i < pathItems.Length; i += 2)
                    {
                        var edgeId = pathItems[i];
                        edges.Add(edgeId);
                    }


                    var nodes = new HashSet<string>();
                    // Crossing pipes are looked up for each section separately, so the search
                    // extent covers only that section's pipes.
                    CompleteNodes(edges, nodes);
                    ExtendCrossingPipes(edges, nodes);
                    edgeFilterList.UnionWith(edges);
                    nodeFilterList.UnionWith(nodes);
                }
            }

            // The neighbourhood is widened once for the union of all sections, after the loop has
            // ended.
            ExtendNeigbhorhood(edgeFilterList, nodeFilterList);
            expOptions.NodeFilterList = nodeFilterList;
            expOptions.EdgeFilterList = edgeFilterList;

            return expOptions;
        }

        /// <summary>
        ///     Complete nodes based on list of edges
        /// </summary>
        private void CompleteNodes(HashSet<string> edges, HashSet<string> nodes)
        {
            var completer = new SelectionNodeCompleter(m_structure);
            completer.CompleteNodes(edges, nodes);
        }

        /// <summary>
        ///     Ermittle adjazente Objekte zu den gefundenen
        /// </summary>
        private void ExtendNeigbhorhood(HashSet<string> edges, HashSet<string> nodes)
        {
            // With no nodes the ID-list query would have nothing to match, so the method returns
            // without a query.
            if (!nodes.Any()) return;
            var pipeTable = m_structure["Pipe"];
            var fromManholeQueryPart =
                FogQueryConstructor.IdFieldInList(pipeTable,
                    "FromManholeID", nodes);

            var toManholeQueryPart =
                FogQueryConstructor.IdFieldInList(pipeTable,
                    "ToManholeID", nodes);


            // Have all edges to whom a node from our input list is an endpoint in common.
            var whereClause = FogQueryConstructor.Or(fromManholeQueryPart, toManholeQueryPart);

            var filter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);

            using (var cursor = FOGCursor.MakeSearchCursor(pipeTable, filter, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var edgeName = pipeTable.GetRowValue<string>(row, "PipeID");
                    // Pipes with no ID or already in the set are skipped, so their endpoints are
                    // not added through this row.
                    if (!string.IsNullOrEmpty(edgeName) && !edges.Contains(edgeName))
                    {
                        // Add the edge and also its nodes to the inout list!
                        edges.Add(edgeName);
                        var fromNode = pipeTable.GetRowValue<string>(row, "FromManholeID");
                        if (!string.IsNullOrEmpty(fromNode) && !nodes.Contains(fromNode))
                        {
                            nodes.Add(fromNode);
                        }

                        var toNode = pipeTable.GetRowValue<string>(row, "ToManholeID");
                        if (!string.IsNullOrEmpty(toNode) && !nodes.Contains(toNode))
                        {
                            nodes.Add(toNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Erweitert die Knoten und Kanten um kreuzende Leitungen
        /// </summary>       
        private void ExtendCrossingPipes(HashSet<string> edges, HashSet<string> nodes)
        {

            if (!edges.Any() || !nodes.Any())
                return;

            IFogElement pipeTable = m_structure["Pipe"];

            // The first query reads only the given edges, to build the search extent and the
            // simplified comparison segments.
            var subFields = FogQueryConstructor.MakeFieldsList(pipeTable, false, true, new[] {"PipeID"});
            var edgesQuery = FogQueryConstructor.IdFieldInList(pipeTable, "PipeID", edges);
            var filter = GdbUtils.CreateQueryFilter(subFields, edgesQuery);

            IEnvelope extent = null;
            var existingLines = new HashSet<IGeometry>();
            using (var cursor = FOGCursor.MakeSearchCursor(pipeTable, filter, true))
            {
                foreach (var feature in cursor.Features)
                {
                    var polyline = feature.Shape as IPolyline;
                    if (!GeometryUtils.IsNullOrEmpty(polyline))
                    {
                        // The extent starts as the envelope of the first valid polyline and is
                        // then widened by each following one.
                        if (extent == null)
                        {
                            extent = polyline.Envelope;
                        }
                        else
                        {
                            extent.Union(polyline.Envelope);
                        }

                        existingLines.Add(new PolylineClass {FromPoint = polyline.FromPoint, ToPoint = polyline.ToPoint});
                    }
                }
            }

            // Look for all other pipes within the extent of the given edges
            subFields = FogQueryConstructor.MakeFieldsList(pipeTable, false, true,
                new[] {"PipeID", "FromManholeID", "ToManholeID"});
            // The second query asks for pipes that have an ID, are not among the given edges and
            // intersect the combined extent. Crossings are then tested exactly against the
            // segments.
            var whereClause = FogQueryConstructor.FieldIsNotNullOrEmptyString(pipeTable, "PipeID");
            var notInEdgesQuery = FogQueryConstructor.Not(edgesQuery);
            whereClause = FogQueryConstructor.And(new[] {whereClause, notInEdgesQuery});
            var spatialFilter = GdbUtils.CreateSpatialFilter(subFields, whereClause, extent,
                pipeTable.Fields.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);

            using (var cursor = FOGCursor.MakeSearchCursor(pipeTable, spatialFilter, true))
            {
                foreach (var feature in cursor.Features)
                {
                    var polyline = feature.Shape as IPolyline;
                    // Pipes with no geometry cannot cross anything and are skipped.
                    if (GeometryUtils.IsNullOrEmpty(polyline))
                    {
                        continue;
                    }

                    var edgeName = pipeTable.GetRowValue<string>(feature, "PipeID");
                    IGeometry line = new PolylineClass {FromPoint = polyline.FromPoint, ToPoint = polyline.ToPoint};
                    foreach (var existingLine in existingLines)
                    {
                        // Crosses is true only when the segments intersect inside both of them.
                        // Pipes that just touch at a shared manhole do not count as crossing.
                        if (((IRelationalOperator)existingLine).Crosses(line))
                        {
                            edges.Add(edgeName);
                            var fromNode = pipeTable.GetRowValue<string>(feature, "FromManholeID");
                            if (!string.IsNullOrEmpty(fromNode) && !nodes.Contains(fromNode))
                            {
                                nodes.Add(fromNode);
                            }

                            var toNode = pipeTable.GetRowValue<string>(feature, "ToManholeID");
                            if (!string.IsNullOrEmpty(toNode) && !nodes.Contains(toNode))
                            {
                                nodes.Add(toNode);
                            }

                            // One crossing is enough; checking further segments would only add the
                            // same pipe and nodes again.
                            break;
                        }
                    }
                }
            }
        }

        


        /// <summary>
        /// Dialog mit Verläufen eröffnen. 
        /// </summary>
        private void ShowPlanningLongitudinalSection(string name)
        {
            ImportResults();

            m_structure.LongitudinalSections.Load();
            // Matches the exact name. If no section matches, nothing happens and no message is
            // shown.
            var section = m_structure.LongitudinalSections.FirstOrDefault(existingSection => existingSection.Name == name);
            if (section != null)
            {
                // A profile needs at least two manholes and one pipe; otherwise a warning is shown
                // instead.
                if (section.SectionContent.Manholes.Count > 1 &&
                    section.SectionContent.Pipes.Count > 0)
                {
                    m_structure.Extension.ProfileManager.LoadSectionToLongitudinalProfile(section);
                }
                else if (m_form != null)
                {
                    CommonUtils.ShowWarningMessage(m_form, CommonResources.ERROR_PROFILE_CONVERTER_NO_OBJECT);
                }
                else
                {
                    CommonUtils.ShowWarningMessage(m_appContext.ApplicationWnd, CommonResources.ERROR_PROFILE_CONVERTER_NO_OBJECT);
                }
            }
        }

        /// <summary>
        /// Ask for adjacent edges based on the user selection. Called from within Extran via the INetzansichtULF interface.
        /// </summary>
        public List<string> GetAdjacentEdges(List<string> existingSelection)
        {
            var selectedEdges = new HashSet<string>();
            var pipes = m_structure["Pipe"];
            // Reads only the features currently selected in the pipe layer, not all pipes.
            using (var cursor =
                FOGCursor.MakeSearchCursor(pipes.ESRIFeatureLayer, null, true, CursorOptions.Selected))
            {
                foreach (var row in cursor.Rows)
                {
                    var id = pipes.GetRowValue<string>(row, "PipeID");
                    if (!string.IsNullOrEmpty(id))
                    {
                        selectedEdges.Add(id);
                    }
                }
            }

            if (!selectedEdges.Any())
            {
                m_appContext.ShowInfoMessage(Resources.AT_LEAST_ONE_EDGE_MUST_BE_SELECTED);
                return existingSelection;
            }

            List<string> sortedEdges;

            // ValidateContinuousPath also adds the existing edges to selectedEdges, so the load
            // below covers the whole path and not just the new pipes.
            if (!ValidateContinuousPath(existingSelection, selectedEdges, out sortedEdges))
            {
                m_appContext.ShowInfoMessage(
                    Resources.NEWLY_SELECTED_EDGES_MUST_FORM_A_CONTINOUOS_PATH_WITH_THE_EDGES_CONTAINED_IN_THE_EXISTING_PATH);
                return existingSelection;
            }

            // Edges need to be added even if there is no reference. Otherwise Extran's import will fail!
            LoadNewEgdesToObjectModel(selectedEdges);

            return sortedEdges;
        }

        /// <summary>
        /// Returns true when every pipe found for the combined IDs can be joined into one
        /// unbranched chain. sortedEdges gets that chain in order, from one end to the other.
        /// </summary>
        private bool ValidateContinuousPath(List<string> existingEdges, HashSet<string> newEdges, out List<string> sortedEdges)
        {
            foreach (var edge in existingEdges)
            {
                newEdges.Add(edge);
            }

            // Edge does not override equality, so both this set and Path's Contains compare object
            // references; each row read here makes a separate Edge.
            var edgeData = new HashSet<Edge>();
            var pipes = m_structure["Pipe"];
            // IDs that match no pipe row give no Edge, so they count neither in the path nor in
            // the total compared at the end.
            var edgeQuery = FogQueryConstructor.IdFieldInList(pipes, "PipeID", newEdges);
            var filter = GdbUtils.CreateQueryFilter(string.Empty, edgeQuery);
            using (var cursor = FOGCursor.MakeSearchCursor(pipes, filter, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var name = pipes.GetRowValue<string>(row, "PipeID");
                    if (!string.IsNullOrEmpty(name))
                    {
                        var startName = pipes.GetRowValue<string>(row, "FromManholeID");
                        var endName = pipes.GetRowValue<string>(row, "ToManholeID");
                        var edge = new Edge {Name = name, FromManhole = startName, ToManhole = endName};
                        edgeData.Add(edge);
                    }
                }
            }

            var path = new Path();

            // The chain is started from the first existing edge when there is one. With no
            // existing edges, the first edge the set returns starts the path.
            if (existingEdges.Any())
            {
                foreach (var edge in edgeData)
                {
                    if (edge.Name == existingEdges[0])
                    {
                        path.Add(edge);
                        break;
                    }
                }
            }

            int added;
            // Each pass tries every edge at both open ends, and the loop stops after a pass that
            // adds nothing. Example: A(1-2), B(2-3), C(3-4), starting from B, gives begin 2 and
            // end 3. A joins at the begin, which becomes 1, and C joins at the end, which becomes
            // 4. The next pass adds nothing, so the result is [A, B, C] and 3 == 3 gives true.
            do
            {
                added = 0;
                foreach (var edge in edgeData)
                {
                    if (path.Add(edge))
                    {
                        added++;
                    }
                }
            } while (added > 0);

            sortedEdges = path.SortedEdges;
            // A branch or a pipe that is not connected stays out of the path, so the counts differ
            // and the result is false.
            return sortedEdges.Count == edgeData.Count;
        }

        /// <summary>
        /// Ensure all edges are loaded to the native object model and have valid references. Otherwise they will miss later after cleanup and before import.
        /// </summary>
        /// <param name="newEdges"></param>
        private void LoadNewEgdesToObjectModel(HashSet<string> newEdges)
        {
            var exportOptions = new ExportToHe7NativeOptions(m_structure.Project);
            exportOptions.AddNetworkElementsSection();
            exportOptions.AddStreets();

            var exportNativeOptions = new ExportToHe7SpecialOptions(false, false);

            var nodeFilterList = new HashSet<string>();
            CompleteNodes(newEdges, nodeFilterList);
            ExtendCrossingPipes(newEdges, nodeFilterList);
            ExtendNeigbhorhood(newEdges, nodeFilterList);
            exportNativeOptions.NodeFilterList = nodeFilterList;
            exportNativeOptions.EdgeFilterList = newEdges;

            var manager = new ExtranSimulationManager();
            
            // The temporary model is disposed at the end of the using block; each object is cloned
            // into the shared model instead of moved.
            using (var om = ExportToHe7NativeObjectModel(exportOptions, exportNativeOptions))
            {
                foreach (var street in om.GetList<StrasseDO>())
                {
                    // Streets and nodes are copied before the edges; reference checking only runs
                    // after all three groups are in.
                    if (m_nativeModel.NativeObjectModel.GetByName<StrasseDO>(street.Name) == null)
                    {
                        m_nativeModel.NativeObjectModel.Add(street.Clone(m_nativeModel.NativeObjectModel));
                    }
                }

                foreach (var knoten in om.GetList<KnotenDO>())
                {
                    if (m_nativeModel.NativeObjectModel.GetByName<KnotenDO>(knoten.Name) == null)
                    {
                        m_nativeModel.NativeObjectModel.Add(knoten.Clone(m_nativeModel.NativeObjectModel));
                    }
                }

                foreach (var kante in om.GetList<KanteDO>())
                {
                    if (m_nativeModel.NativeObjectModel.GetByName<KanteDO>(kante.Name) == null)
                    {
                        // Cloned pipes are checked before they are added. A failed check is
                        // logged, and the pipe is still added.
                        var clone = kante.Clone(m_nativeModel.NativeObjectModel);
                        var rohr = clone as RohrDO;
                        if (rohr != null)
                        {
                            try
                            {
                                manager.CheckRohr(rohr);
                            }
                            catch (System.Exception ex)
                            {
                                Logger.Log.Error(ex.ToString());
                            }
                        }
                        m_nativeModel.NativeObjectModel.Add(clone);
                    }
                }
            }

            // References are switched on and checked once after all objects are copied, so links
            // between the new objects can resolve.
            m_nativeModel.SetReferences = true;
            m_nativeModel.NativeObjectModel.CheckAllReferences();
        }

        /// <summary>
        /// Zooms the map to the combined envelope of the given pipes. An empty list throws because
        /// there would be no extent to zoom to.
        /// </summary>
        public void ZoomToKanten(List<string> selectedEdges)
        {
            if (!selectedEdges.Any())
            {
                throw new ArgumentException("In order to zoom, at least one edge must be specified");
            }

            var pipes = m_structure["Pipe"];
            var edgesQuery = FogQueryConstructor.IdFieldInList(pipes, "PipeID", selectedEdges);
            var filter = GdbUtils.CreateQueryFilter(string.Empty, edgesQuery);

            IEnvelope env = null;
            using (var cursor = FOGCursor.MakeSearchCursor(pipes, filter, true))
            {
                foreach (var row in cursor.Features)
                {
                    var geometry = row.Shape;
                    if (env == null)
                    {
                        env = geometry.Envelope;
                    }
                    else
                    {
                        env.Union(geometry.Envelope);
                    }
                }
            }

            // The second argument is passed unchanged to SetMapExtent.
            m_appContext.DefaultMapContext.SetMapExtent(env, 5);
            m_appContext.DefaultMapContext.Refresh();
        }

        /// <summary>
        /// Replaces the current map selection on both layers with the given pipes and their
        /// manholes; only the selection draw phase is refreshed.
        /// </summary>
        public void SelectKanten(List<string> selectedEdges)
        {
            var nodes = new HashSet<string>();
            var edges = new HashSet<string>();
            foreach (var edge in selectedEdges)
            {
                edges.Add(edge);
            }

            // The manholes are not sent by the dialog; they come from the completer for the given
            // pipe IDs.
            CompleteNodes(edges, nodes);

            var nodesTable = m_structure["Manhole"];
            m_appContext.DefaultMapContext.SelectFeatures(nodesTable.ESRIFeatureLayer,
                nodesTable.Fields.IDField.ESRIName, nodes, esriSelectionResultEnum.esriSelectionResultNew, false);

            var edgesTable = m_structure["Pipe"];
            m_appContext.DefaultMapContext.SelectFeatures(edgesTable.ESRIFeatureLayer,
                edgesTable.Fields.IDField.ESRIName, edges, esriSelectionResultEnum.esriSelectionResultNew, false);

            m_appContext.DefaultMapContext.Refresh(nodesTable.ESRIFeatureLayer, esriViewDrawPhase.esriViewGeoSelection);
            m_appContext.DefaultMapContext.Refresh(edgesTable.ESRIFeatureLayer, esriViewDrawPhase.esriViewGeoSelection);
        }

        /// <summary>
        /// Lists result files from the simulation's result manager that are set and exist on disk;
        /// duplicates are removed by the set.
        /// </summary>
        public List<string> GetAvailableResultDBs()
        {
            var resultDbs = new HashSet<string>();
            foreach (var mgrResultFileName in m_structure.Simulation.ResultManager.ResultManagerObjects)
            {
                var file = mgrResultFileName.ResultFile;
                if (!string.IsNullOrEmpty(file) && FileSystemContext.Default.FileExists(file))
                {
                    resultDbs.Add(file);
                }
            }

            return resultDbs.ToList();
        }

        /// <summary>
        /// <c>Edge</c> functions as an envelope including those aspects we need during selection.
        /// </summary>
        private class Edge
        {
            /// <summary>
            /// Anzeigename
            /// </summary>
            public string Name { get; set; }

            private string m_fromManhole;
            private string m_toManhole;
            private HashSet<string> m_manholes;

            public string FromManhole
            {
                get
                {
                    return m_fromManhole;
                }
                set
                {
                    m_fromManhole = value;
                    UpdateManholes();
                }
            }

            public string ToManhole
            {
                get
                {
                    return m_toManhole;
                }
                set
                {
                    m_toManhole = value;
                    UpdateManholes();
                }
            }

            /// <summary>
            /// Empty or null manhole IDs are left out, so an edge with a missing end can join a
            /// path only through its other end.
            /// </summary>
            private void UpdateManholes()
            {
                m_manholes = new HashSet<string>();
                if (!string.IsNullOrEmpty(m_fromManhole))
                {
                    m_manholes.Add(m_fromManhole);
                }

                if (!string.IsNullOrEmpty(m_toManhole))
                {
                    m_manholes.Add(m_toManhole);
                }
            }

            /// <summary>
            /// The set is built by the FromManhole or ToManhole setter; ValidateContinuousPath sets
            /// both in the object initializer before this is called.
            /// </summary>
            public bool IsConnectedTo(string manhole)
            {
                return m_manholes.Contains(manhole);
            }
        }

        /// <summary>
        /// An ordered chain of edges that grows at either open end; beginNode and endNode are the
        /// manholes at the two ends.
        /// </summary>
        private class Path
        {
            private List<Edge> m_edges = new List<Edge>();

            /// <summary>
            /// Anfangsknoten des Pfades.
            /// </summary>
            private string beginNode;

            /// <summary>
            /// Endknoten des Pfades.
            /// </summary>
            private string endNode;

            /// <summary>
            /// Erweitert den Pfad um eine weitere Kante. Die Kante kann am Anfang oder am Ende angefügt werden, wenn der Pfad bereits andere Kanten enthält.
            /// </summary>
            /// <param name="edge">
            /// Die hinzuzufügende Kante entlang des Pfades
            /// </param>
            public bool Add(Edge edge)
            {
                if (!m_edges.Any())
                {
                    m_edges.Add(edge);
                    beginNode = edge.FromManhole;
                    endNode = edge.ToManhole;
                    return true;
                }

                if (m_edges.Contains(edge))
                {
                    // No action required. Edge is already there.
                    return false;
                }

                if (edge.IsConnectedTo(beginNode))
                {
                    // Neue Kante wird am Anfang angefügt.
                    beginNode = edge.FromManhole == beginNode ? edge.ToManhole : edge.FromManhole;
                    m_edges.Insert(0, edge);
                    return true;
                }
                else if (edge.IsConnectedTo(endNode))
                {
                    // Neue Kante wird am Ende angefügt.
                    endNode = edge.FromManhole == endNode ? edge.ToManhole : edge.FromManhole;
                    m_edges.Add(edge);
                    return true;
                }

                // Kante nicht mit bisher gefundenen Kanten verbunden. 
                return false;
            }

            /// <summary>
            /// Returns edge names from the begin end to the end end, in the order the edges were
            /// placed by Add.
            /// </summary>
            public List<string> SortedEdges
            {
                get
                {
                    var result = new List<string>();
                    foreach (var edge in m_edges)
                    {
                        result.Add(edge.Name);
                    }

                    return result;
                }
            }
        }
    }
}
