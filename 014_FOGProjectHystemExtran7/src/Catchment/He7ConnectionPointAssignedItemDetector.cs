/*
 * Given a search geometry, finds the connection points that intersect it, reads each point's
 * stored area totals and sewer type, and selects on the map every site area and catchment assigned
 * to those points together with the points themselves. Detect runs in a fixed order: clear the old
 * selection, collect the statistics, select the assigned areas, add the connection points to the
 * selection, raise the selection event and redraw, then show the totals in a dialog. The dialog is
 * reused if one is already open. A newly created dialog is wired to close when the project changes
 * and to unhook that handler when it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.Catchment;
using ESRI.ArcGIS.Framework;

namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    /// Makes possible to find sewer area assigned to connection point.
    /// </summary>
    /// <seealso cref="FOG.Project.Catchment.ConnectionPointAssignedItemDetector" />
    internal sealed class He7ConnectionPointAssignedItemDetector : ConnectionPointAssignedItemDetector
    {
        /// <summary>
        /// Adds to the existing selection instead of replacing it, so areas selected just before
        /// the connection points stay selected.
        /// </summary>
        private const esriSelectionResultEnum COMBINATION_METHOD = esriSelectionResultEnum.esriSelectionResultAdd;

        /// <summary>
        /// Initializes a new instance of the <see cref="He7ConnectionPointAssignedItemDetector"/> class.
        /// </summary>
        /// <param name="extension">The active extension.</param>
        public He7ConnectionPointAssignedItemDetector(IBelnoTra extension)
            : base(extension)
        {
        }

        /// <summary>
        /// Checks if all components ara ready to perform detect operation.
        /// </summary>
        /// <returns>True if all components are ready.</returns>
        public override bool CanDetect(out string message)
        {
            // Stays null when every check passes; otherwise it holds the resource text for the
            // first check that fails.
            message = null;

            // Checks run in order: missing layer, invalid layer, hidden layer; the first failure
            // returns false.
            IFeatureLayer conPointLayer = Structure["ConnectionPoint"].ESRIFeatureLayer;

            if (conPointLayer == null)
            {
                message = Common.Properties.Resources.CONNECTION_POINT_LAYER_NOT_FOUND;
                return false;
            }

            if (!conPointLayer.Valid)
            {
                message = Common.Properties.Resources.CONNECTION_POINT_LAYER_NOT_VALID;
                return false;
            }

            if (!conPointLayer.Visible)
            {
                message = Common.Properties.Resources.CONNECTION_POINT_LAYER_NOT_VISIBLE;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Processing of provided query.
        /// </summary>
        /// <param name="selection">The search geometry.</param>
        public override void Detect(IGeometry selection)
        {
            // remove all selected items
            Context.DefaultMapContext.ClearMapSelection();
            // Redraws only the selection phase so the old highlight is gone before the new
            // selection is built.
            Context.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);

            // One list feeds both the map selection (through its ids) and the dialog rows.
            List<SiteAreaParameters> conPointStatistics =
                CollectConnectionPointStatisticsByType(selection);

            IFogElement conPointElement = Structure["ConnectionPoint"];
            // The id projection is lazy; SelectAreasAssignedToConnectionPoint materializes it once
            // before looping over layers.
            SelectAreasAssignedToConnectionPoint(conPointStatistics.Select(
                (statistics) => statistics.ConnectionPointId));

            // always display the last found connection point regardless of search algorithm
            CartoUtils.SelectFeatures(conPointElement.ESRIFeatureLayer, selection, COMBINATION_METHOD);

            // The event is raised once, after all areas and points have been selected, followed by
            // a single redraw.
            Context.DefaultMapContext.FireSelectionChangedEvent();
            Context.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null,
                null);

            ShowAndPopulateDialog(conPointElement, conPointStatistics);
        }

        /// <summary>
        /// Builds one SiteAreaParameters per connection point feature that intersects the selection
        /// and has a non-empty id.
        /// </summary>
        private List<SiteAreaParameters> CollectConnectionPointStatisticsByType(
            IGeometry selection)
        {
            const string areaTotalFieldName = "TotalArea";
            const string sealedAreaTotalFieldName = "Sealed";
            const string unsealedAreaTotalFieldName = "Unsealed";
            const string noParameterAreaTotalFieldName = "WithoutParameter";
            const string assignTypeFieldName = "Type";

            IFogElement connectionPointElement = Structure["ConnectionPoint"];
            IFogField conPointIdField = connectionPointElement.Fields.IDField;

            // Works on a copy, so projecting to the layer's spatial reference does not alter the
            // geometry that Detect passes to the selection afterwards.
            selection = GeometryUtils.CreateCopy(selection);
            selection = GeometryUtils.Project(selection, connectionPointElement.ESRISpatialReference);
            List<SiteAreaParameters> conPointStatistics = new List<SiteAreaParameters>();

            // The filter fetches only the id, type and area fields, keeps only rows whose id is
            // not null, and matches shapes that intersect the search geometry.
            IQueryFilter conPointAttributes = GdbUtils.CreateSpatialFilter(
                FOGCursor.MakeFieldsList(connectionPointElement, true, true,
                conPointIdField.InternalName, assignTypeFieldName, areaTotalFieldName,
                sealedAreaTotalFieldName, unsealedAreaTotalFieldName, noParameterAreaTotalFieldName),
                FogQueryConstructor.FieldIsNotNull(conPointIdField.ESRIName), selection,
                connectionPointElement.Fields.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);

            // get needed data from site area
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(connectionPointElement.ESRIFeatureClass,
                conPointAttributes, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    string conPointId = connectionPointElement.GetRowValue<string>(feature, conPointIdField.InternalName);

                    // Rows with a null id are already excluded by the query, but an empty-string
                    // id still passes it and is skipped here.
                    if (string.IsNullOrEmpty(conPointId))
                        continue;

                    // Null values fall back to defaults: the sewer type to Separate and each area
                    // to 0.0; a row with Sealed null and Unsealed 120.5 yields SealedArea 0 and
                    // UnsealedArea 120.5.
                    HeSewerType assignType = connectionPointElement.GetNullableRowValue<HeSewerType>(feature,
                        assignTypeFieldName) ?? HeSewerType.Separate;
                    double sealedArea = connectionPointElement.GetNullableRowValue<double>(feature,
                        sealedAreaTotalFieldName) ?? 0.0;
                    double unsealedArea = connectionPointElement.GetNullableRowValue<double>(feature,
                        unsealedAreaTotalFieldName) ?? 0.0;
                    double noParameterArea = connectionPointElement.GetNullableRowValue<double>(feature,
                        noParameterAreaTotalFieldName) ?? 0.0;

                    conPointStatistics.Add(new SiteAreaParameters()
                    {
                        ConnectionPointId = conPointId,
                        SewerType = assignType,
                        TotalArea = connectionPointElement.GetNullableRowValue<double>(feature,
                            areaTotalFieldName) ?? 0.0,
                        SealedArea = sealedArea,
                        UnsealedArea = unsealedArea,
                        NoParameterArea = noParameterArea
                    });
                }
            }

            // The filter is released after the cursor's using block has ended.
            CommonUtils.ReleaseComObject(conPointAttributes);

            return conPointStatistics;
        }

        private void SelectAreasAssignedToConnectionPoint(
            IEnumerable<string> connectionPointIds)
        {
            // Materialized once so the same id list is reused for every layer instead of
            // re-running the projection each time.
            connectionPointIds = connectionPointIds.ToList();

            foreach (IFogSiteLayer layerSet in Structure.RunoffDataset.Layers)
            {
                IFogElement siteElement = layerSet.Element;

                // The catchment model picks the factory from the element's internal name:
                // Catchment gets a catchment dataset, SanitaryCatchment a sanitary one, and
                // anything else a runoff source dataset.
                IHe7AssignableDataset catchmentDataset = (IHe7RunoffSourceAssignmentDataset)
                    ((IHe7CatchmentModel)Structure.Catchment.CatchmentModel).
                    CreateRunoffSourceDataset(siteElement);

                // select only assigned areas
                catchmentDataset.SelectAssignedArea(connectionPointIds);
            }

            // Catchments are not among the runoff dataset layers, so their assigned areas are
            // selected in a separate pass after the site layers.
            IFogElement catchmentElement = Structure["Catchment"];

            IHe7AssignableDataset datasetCatch = ((IHe7CatchmentModel)
                    Structure.Catchment.CatchmentModel).CreateRunoffSourceDataset(catchmentElement);

            datasetCatch.SelectAssignedArea(connectionPointIds);
        }

        private void ShowAndPopulateDialog(IFogElement conPointElement,
            List<SiteAreaParameters> connectionPointStatistics)
        {
            // An already open dialog is reused; only a newly created one gets the event handlers
            // below, so they are attached once per form.
            ConnectionPointAssignedAreaForm editCoordinates = FOG.Common.CommonUtils.FindOpenedForms<ConnectionPointAssignedAreaForm>().FirstOrDefault();

            if (editCoordinates == null)
            {
                editCoordinates = new ConnectionPointAssignedAreaForm();

                // expect form owned by extension only, which goes
                // out of scope when ever project is changed.
                IFOGProjectRepository_CurrentProjectChangedEventHandler currentProjectChanged =
                    new IFOGProjectRepository_CurrentProjectChangedEventHandler(editCoordinates.Close);

                // this event is used to close form when project is changed programmatically
                Extension.ProjectRepository.OnCurrentProjectChanged += currentProjectChanged;

                // set active application window to avoid inactivity of ArcMap forms such as
                // table of contents and main toolbar in child windows mode
                editCoordinates.FormClosed += (sender, e) =>
                {
                    ((ConnectionPointAssignedAreaForm)sender).ZoomToSelectedFeature = null;

                    // this event won't be processed while closing project, becase it goes out
                    // of scope, which usually triggers form closing event that expects that
                    // project repository contains some data
                    Extension.ProjectRepository.OnCurrentProjectChanged -= currentProjectChanged;

                    // Gives focus back to the application window after the modeless form closes.
                    Context.ActivateApplicationWindow();
                };

                // provide possibility to zoom into appropriate connection points
                editCoordinates.ZoomToSelectedFeature = (ids) =>
                {
                    // A null id list, or one that yields an empty comma-separated string, leaves
                    // the map extent unchanged.
                    if (ids == null)
                        return;


                    string conPointIdsString = FOGCursor.CreateCommaSeparatedList(ids, true);

                    if (string.IsNullOrEmpty(conPointIdsString))
                        return;

                    // zoom to the most extent item
                    IQueryFilter queryConPoint = GdbUtils.CreateQueryFilter(string.Empty,
                        string.Format("{0} IN ({1})",
                        conPointElement.Fields.IDField.ESRIName, conPointIdsString));

                    // The envelope covers all connection points whose id is in the list, in the
                    // feature class's own spatial reference.
                    IEnvelope currentZoomEnvelope = GdbUtils.GetCommonEnvelope(
                        conPointElement.ESRIFeatureClass, queryConPoint);

                    CommonUtils.ReleaseComObject(queryConPoint);

                    // When no point matched, the envelope is null or empty and no zoom happens.
                    // Otherwise it is enlarged by ratio around its center, so a 100 by 50 envelope
                    // becomes 120 by 60, and it is projected to the map's spatial reference before
                    // it is set as the extent.
                    if (!GeometryUtils.IsNullOrEmpty(currentZoomEnvelope))
                    {
                        // user needs to be aware of all parameters, provide additional area around
                        currentZoomEnvelope.Expand(1.2, 1.2, true);

                        // project to display and zoom
                        Context.DefaultMapContext.Extent = GeometryUtils.Project(
                            currentZoomEnvelope, Context.DefaultMapContext.Map.SpatialReference);
                        Context.ActiveView.Refresh();
                    }
                };

                // Shown modeless, owned by the application window, so the method returns at once
                // and the map stays usable.
                editCoordinates.Show(Context.ApplicationWnd);

            }

            // Runs for both new and reused forms, so an open dialog is refilled with the latest
            // search results.
            editCoordinates.PopulateList(connectionPointStatistics);
        }

        #region Helper classes

        /// <summary>
        /// One dialog row: the totals read from a single connection point feature, with nulls
        /// already replaced by defaults.
        /// </summary>
        internal class SiteAreaParameters
        {
            public string ConnectionPointId { get; set; }

            public HeSewerType SewerType { get; set; }

            public double TotalArea { get; set; }

            public double SealedArea { get; set; }

            public double UnsealedArea { get; set; }

            public double NoParameterArea { get; set; }
        }

        #endregion
    }
}
