/*
 * Clears the inlet id reference on rows of one configured element. There are three entry points:
 * one selects rows by inlet id, one by runoff source face id, and one takes all rows. Each builds
 * a where clause from its target ids, an optional lock condition and an optional condition that
 * excludes rows with a stormwater treatment id. It then opens an update cursor through
 * GetFogCursor, writes null into the inlet id field and stores each row with UpdateCurrent.
 * Element and the field name properties must be set before any call, and only the inlet-id
 * overload rechecks each row in NullifyConnectionPointReference.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal sealed class He7ConnectionPointReferenceCleaner
    {
        #region Public Properties

        public IFogElement Element { get; set; }

        public string InletIdFieldName { get; set; }

        /// <summary>
        /// Null turns off lock handling: no lock condition is added to the queries and the per-row
        /// lock check is skipped.
        /// </summary>
        public string LockedFieldName { get; set; }

        /// <summary>
        /// Null turns off the stormwater treatment filter, even when
        /// SkipRowsWithStormwaterTreatmentConnection is requested.
        /// </summary>
        public string StormwaterTreatmentFieldName { get; set; }

        #endregion

        #region Public Methods

        public void NullifyConnectionPointReferences(IEnumerable<string> connectionPointIds,
                                                     IFogProgressBar progressBar,
                                                     IHe7NullifyConnectionPointReferenceOptions options)
        {
            // Duplicates collapse here, so the progress bar total and the id list in the query
            // count each inlet id once.
            var inletIdsSet = new HashSet<string>(connectionPointIds);

            progressBar.Initialize(null, inletIdsSet.Count);

            string inletIdFieldsCondition = FogQueryConstructor.IdFieldInList(
                                                                              Element, InletIdFieldName, inletIdsSet);

            // A row passes the lock condition when its lock value is null or false; with
            // OverrideLocked set or no lock field, locked rows are included as well.
            string filterCondition = options.OverrideLocked || LockedFieldName is null
                                         ? inletIdFieldsCondition
                                         : FogQueryConstructor.And(inletIdFieldsCondition,
                                                                   FogQueryConstructor.FieldIsNullOrEquals(
                                                                       Element, LockedFieldName, false));

            // This condition keeps only rows without a stormwater treatment id, the same rows the
            // per-row skip in NullifyConnectionPointReference lets through.
            if (options.SkipRowsWithStormwaterTreatmentConnection && StormwaterTreatmentFieldName != null)
            {
                var swTreatmentCondition =
                    FogQueryConstructor.FieldIsNullOrEmpty(Element, StormwaterTreatmentFieldName);

                filterCondition = filterCondition == null
                                      ? swTreatmentCondition
                                      : FogQueryConstructor.And(filterCondition, swTreatmentCondition);
            }

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, filterCondition);

            // With OnlySelectedAreas set and a feature layer present, only selected features are
            // visited; otherwise the whole feature class is.
            using (FOGCursor cursor = GetFogCursor(queryFilter, options.OnlySelectedAreas))
            {
                foreach (IFeature siteRow in cursor.Features)
                {
                    // The per-row check repeats the lock and stormwater tests already in the
                    // query, and it clears the id only when that id is in the set.
                    NullifyConnectionPointReference(siteRow, inletIdsSet, options);

                    // Runs for every visited row, including rows the per-row check left unchanged,
                    // so those are written back as they were read.
                    cursor.UpdateCurrent();

                    progressBar.Step();
                }
            }

            // The filter is a COM object and is released after the cursor block has been disposed.
            CommonUtils.ReleaseComObjects(queryFilter);
        }

        /// <summary>
        /// Leaves the row unchanged when it is locked (true, not null) without OverrideLocked, or
        /// when skipping is requested and its stormwater treatment id is non-empty; otherwise it
        /// nulls the inlet id if that id is in connectionPointIds. Example: a row with a null lock,
        /// no stormwater id and an inlet id in the set is cleared. The caller must store the row
        /// afterwards, since this method only sets the value.
        /// </summary>
        public void NullifyConnectionPointReference(IRow siteRow,
                                                    HashSet<string> connectionPointIds,
                                                    IHe7NullifyConnectionPointReferenceOptions options)
        {
            var inletId = Element.GetRowValue<string>(siteRow, InletIdFieldName);

            if (LockedFieldName != null && Element.GetNullableRowValue<bool>(siteRow, LockedFieldName) is true &&
                options.OverrideLocked is false)
            {
                return;
            }

            if (StormwaterTreatmentFieldName != null && options.SkipRowsWithStormwaterTreatmentConnection &&
                !string.IsNullOrEmpty(Element.GetRowValue<string>(siteRow, StormwaterTreatmentFieldName)))
            {
                return;
            }

            // A null inlet id read from the row matches only if the set itself holds null.
            if (connectionPointIds.Contains(inletId))
            {
                Element.SetRowValue(siteRow, InletIdFieldName, null);
            }
        }

        /// <summary>
        /// Selects rows by the element's face id field instead of the inlet id, so each row that
        /// passes the lock and stormwater conditions loses its inlet reference, whatever inlet it
        /// pointed to.
        /// </summary>
        public void NullifyConnectionPointReferencesForSources(IEnumerable<string> runoffSourceIds,
                                                               IFogProgressBar progressBar,
                                                               IHe7NullifyConnectionPointReferenceOptions options)
        {
            var runoffSourceIdsSet = new HashSet<string>(runoffSourceIds);

            // An empty set returns before the progress bar is initialized or any query runs.
            if (runoffSourceIdsSet.Count is 0)
            {
                return;
            }

            progressBar.Initialize(null, runoffSourceIdsSet.Count);

            string idFieldsCondition = FogQueryConstructor.IdFieldInList(Element, Element.Fields.FaceIDFieldName,
                                                                         runoffSourceIdsSet);

            string filterCondition = options.OverrideLocked || LockedFieldName is null
                                         ? idFieldsCondition
                                         : FogQueryConstructor.And(idFieldsCondition,
                                                                   FogQueryConstructor.FieldIsNullOrEquals(
                                                                       Element, LockedFieldName, false));

            if (options.SkipRowsWithStormwaterTreatmentConnection && StormwaterTreatmentFieldName != null)
            {
                var swTreatmentCondition =
                    FogQueryConstructor.FieldIsNullOrEmpty(Element, StormwaterTreatmentFieldName);

                filterCondition = filterCondition == null
                                      ? swTreatmentCondition
                                      : FogQueryConstructor.And(filterCondition, swTreatmentCondition);
            }

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, filterCondition);

            using (FOGCursor cursor = GetFogCursor(queryFilter, options.OnlySelectedAreas))
            {
                foreach (IFeature siteRow in cursor.Features)
                {
                    // There is no per-row recheck here, so the lock and stormwater filtering rests
                    // on the query alone.
                    Element.SetRowValue(siteRow, InletIdFieldName, null);

                    cursor.UpdateCurrent();

                    progressBar.Step();
                }
            }

            CommonUtils.ReleaseComObjects(queryFilter);
        }

        /// <summary>
        /// Clears the inlet id on all rows of the element that pass the lock and stormwater
        /// conditions, without any id list.
        /// </summary>
        public void NullifyConnectionPointReferences(IFogProgressBar progressBar,
                                                     IHe7NullifyConnectionPointReferenceOptions options)
        {
            // As in the id-based overloads, a null lock value counts as unlocked. With no lock
            // filter the condition stays null and every row is visited.
            string filterCondition = options.OverrideLocked || LockedFieldName is null
                                         ? null
                                         : FogQueryConstructor.FieldIsNullOrEquals(Element, LockedFieldName, false);

            // Narrows the fetched fields so they include the inlet id; when the stormwater
            // condition is added, the list is rebuilt to carry that field too.
            string fieldsList = FogQueryConstructor.MakeFieldsList(Element, true, false, InletIdFieldName);

            if (options.SkipRowsWithStormwaterTreatmentConnection && StormwaterTreatmentFieldName != null)
            {
                var swTreatmentCondition =
                    FogQueryConstructor.FieldIsNullOrEmpty(Element, StormwaterTreatmentFieldName);

                filterCondition = filterCondition == null
                                      ? swTreatmentCondition
                                      : FogQueryConstructor.And(filterCondition, swTreatmentCondition);

                fieldsList = FogQueryConstructor.MakeFieldsList(
                    Element, true, false, InletIdFieldName, StormwaterTreatmentFieldName);
            }

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(fieldsList, filterCondition);

            using (FOGCursor cursor = GetFogCursor(queryFilter, options.OnlySelectedAreas))
            {
                // The progress total comes from a separate row count over the same filter on the
                // element's table, taken after the cursor is opened.
                progressBar.Initialize(FOG.Common.Properties.Resources.PROCESSING, Element.ESRITable.RowCount(queryFilter));

                foreach (IFeature site in cursor.Features)
                {
                    Element.SetRowValue(site, InletIdFieldName, null);

                    cursor.UpdateCurrent();

                    progressBar.Step();
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns an update cursor over the layer's selected features only when a layer exists and
        /// useSelection is true; in all other cases the cursor covers the full feature class with
        /// the same filter.
        /// </summary>
        private FOGCursor GetFogCursor(IQueryFilter queryFilter, bool useSelection)
        {
            return Element.ESRIFeatureLayer is null || !useSelection
                       ? FOGCursor.MakeUpdateCursor(Element.ESRIFeatureClass, queryFilter)
                       : FOGCursor.MakeUpdateCursor(
                           Element.ESRIFeatureLayer, queryFilter, CursorOptions.Selected);
        }

        #endregion
    }
}
