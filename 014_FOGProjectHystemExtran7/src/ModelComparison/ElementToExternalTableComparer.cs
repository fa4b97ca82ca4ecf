/*
 * Compares a model element's rows with an external table, matching rows by the element's ID field.
 * It records each attribute difference and writes three feature classes into a result workspace:
 * element rows with no external match (_omitted), external rows with no element match (_new), and
 * external rows that differ (_changed). AddNew, DeleteOmitted and UpdateAttributes later open
 * those classes by the same name and apply them back to the element, limited to the features
 * selected in a group layer when one is given. So Compare must run first, and ValidateIds can run
 * before it to report the empty or duplicate IDs that would otherwise make Compare throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ModelComparison
{
    class ElementToExternalTableComparer
    {
        /// <summary>
        /// Result class names are the element's DBName plus one of these suffixes, e.g. DBName
        /// "Pipe" gives "Pipe_new", "Pipe_omitted" and "Pipe_changed"; the apply methods rebuild
        /// the same names to reopen them.
        /// </summary>
        public const string POSTFIX_NEW = "_new";
        public const string POSTFIX_OMITTED = "_omitted";
        public const string POSTFIX_CHANGED = "_changed";
        /// <summary>
        /// Pseudo attribute name used for point position differences; UpdateAttributes treats an
        /// entry with this name as a geometry change rather than a field value.
        /// </summary>
        private const string KOORDINATEN = "Koordinaten";

        /// <summary>
        /// Used only by DeleteOmitted, to tell the network which objects were deleted.
        /// </summary>
        private readonly IFogStructure m_structure;

        public ElementToExternalTableComparer(IFogStructure structure)
        {
            m_structure = structure;
        }

        /// <summary>
        /// Checks both the element table and the external table for empty and duplicate IDs,
        /// looking up the element's ESRI ID field name in both. The element table's messages come
        /// first in the returned list.
        /// </summary>
        public List<string> ValidateIds(IFogElement element, ITable externalTable, IFogProgressBar progressBar)
        {
            string idField = element.Fields.IDField.ESRIName;
            var result = ValidateIdField(element.ESRITable, idField, progressBar);
            var secondResult = ValidateIdField(externalTable, idField, progressBar);
            result.AddRange(secondResult);
            return result;
        }

        /// <summary>
        /// Pass one walks the element rows and looks up each ID in the external table; pass two
        /// walks the external rows and counts matches in the element table. Progress is stepped
        /// once per row in both passes, so the bar needs element plus external row counts.
        /// </summary>
        public List<AttributeChange> Compare(IFogElement element, ITable externalTable, IWorkspace resultWorkspace,
            HashSet<string> fieldsToCompare, IFogProgressBar progressBar)
        {
            var result = new List<AttributeChange>();
            // Falls back to a null spatial reference when the external table is not an
            // IGeoDataset.
            ISpatialReference spatialRef = (externalTable as IGeoDataset)?.SpatialReference;
            // The _new and _changed classes use the external spatial reference because their rows
            // are copied from external rows, while _omitted holds element rows and keeps the
            // element's reference.
            IFeatureClass newFC = GdbUtils.CreateFeatureClass(resultWorkspace, element.DBName + POSTFIX_NEW,
                element.ESRIFeatureClass.ShapeType, spatialRef, GetFields(element));
            IFeatureClass omittedFC = GdbUtils.CreateFeatureClass(resultWorkspace, element.DBName + POSTFIX_OMITTED,
                element.ESRIFeatureClass.ShapeType, element.ESRISpatialReference, GetFields(element));
            IFeatureClass changedFC = GdbUtils.CreateFeatureClass(resultWorkspace, element.DBName + POSTFIX_CHANGED,
                element.ESRIFeatureClass.ShapeType, spatialRef, GetFields(element));
            // Each buffer is reused for every insert; CopyRowValuesToRowBuffer rewrites the shape
            // and every editable non-OID field each time, so values do not carry over from the
            // previous row.
            IRowBuffer rowBufferOmitted = GdbUtils.CreateRowBuffer((ITable)omittedFC);
            IRowBuffer rowBufferChanged = GdbUtils.CreateRowBuffer((ITable)changedFC);
            using (FOGCursor fogCursor = FOGCursor.MakeSearchCursor(element)) {
                using (FOGCursor omittedCursor = FOGCursor.MakeInsertCursor(omittedFC)) {
                    using (FOGCursor changedCursor = FOGCursor.MakeInsertCursor(changedFC)) {
                        // Caches external column indexes by ESRI name. Fields missing in the
                        // external table are not cached, so they are looked up again on every row
                        // and skipped each time.
                        var externalFieldIndizes = new Dictionary<string, int>();
                        foreach (IRow row in fogCursor.Rows) {
                            progressBar.Step();
                            string id = element.GetRowValue<string>(row, element.Fields.IDFieldName);
                            // The query uses the element's ID field name but runs against the
                            // external table, so both tables must use that column name.
                            // GetRowFromTable throws if the ID matches more than one external row.
                            string query = FogQueryConstructor.FieldEquals(element, element.Fields.IDFieldName, id);
                            IRow otherRow = GetRowFromTable(externalTable, query, id);
                            // No external counterpart: the element row goes to _omitted and its
                            // attributes are not compared.
                            if (otherRow == null) {
                                CopyRowValuesToRowBuffer(row, rowBufferOmitted);
                                omittedCursor.InsertRow(rowBufferOmitted);
                                continue;
                            }
                            // Collects the names of differing fields for this row; only whether it
                            // is empty matters, since a non-empty set writes the external row to
                            // _changed.
                            var listOfAttributClash = new HashSet<string>();
                            foreach (IFogField field in element.Fields) {
                                // A null set means compare every field; otherwise the filter is by
                                // InternalName, not by ESRI name.
                                if (fieldsToCompare != null && !fieldsToCompare.Contains(field.InternalName))
                                {
                                    continue;
                                }
                                // Non-editable and OID fields are skipped because their values are
                                // assigned per table and would always differ.
                                if (!field.ESRIField.Editable || field.ESRIFieldType == esriFieldType.esriFieldTypeOID)
                                {
                                    continue;
                                }
                                object valueHystem = element.GetRowValue(row, field.InternalName);
                                int idxFieldExternal = -1;
                                if (externalFieldIndizes.ContainsKey(field.ESRIName)) {
                                    idxFieldExternal = externalFieldIndizes[field.ESRIName];
                                }
                                else
                                {
                                    idxFieldExternal = externalTable.FindField(field.ESRIName);
                                    if (idxFieldExternal < 0)
                                    {
                                        continue;
                                    }
                                    externalFieldIndizes[field.ESRIName] = idxFieldExternal;
                                }
                                object valueExternal = GdbUtils.GetRowValue(otherRow, idxFieldExternal);

                                // Element value missing but external value present. When both are
                                // null nothing is reported.
                                if (valueHystem == null && valueExternal != null) {
                                    string valueExternalString = valueExternal.ToString();
                                    short decimalPlaces = field.DecimalPlaces;
                                    if (field.StructureFieldType == StructureFieldType.Double && decimalPlaces >= 0)
                                    {
                                        // For double fields with non-negative decimal places the
                                        // external value is rounded before display, e.g. 12.3456
                                        // with 2 places gives "12.35". The cast needs the external
                                        // value to be a boxed double.
                                        decimal valueExternalDecimal = Math.Round(Convert.ToDecimal((double)valueExternal), decimalPlaces);
                                        valueExternalString = valueExternalDecimal.ToString(CultureInfo.InvariantCulture);
                                    }

                                    result.Add(new AttributeChange { TableName = element.DBName, RowId = id, AttributeName = field.ESRIName, CurrentValue = null, ExternalValue = valueExternalString });

                                    listOfAttributClash.Add(field.ESRIName);
                                }

                                // Double fields with non-negative decimal places are compared
                                // after rounding both sides. For example, with 2 places 1.004 and
                                // 1.001 both become 1.00 and are not reported, while 1.006 and
                                // 1.001 become 1.01 and 1.00 and are reported. A missing external
                                // value is reported as an empty string.
                                if (valueHystem != null) {
                                    short decimalPlaces = field.DecimalPlaces;
                                    if (field.StructureFieldType == StructureFieldType.Double && decimalPlaces >= 0)
                                    {
                                        decimal valueHystemDecimal = Math.Round(Convert.ToDecimal((double)valueHystem), decimalPlaces);
                                        decimal? valueExternalDecimal = null;
                                        if (valueExternal != null) {
                                            valueExternalDecimal = Math.Round(Convert.ToDecimal((double)valueExternal), decimalPlaces);
                                        }
                                        // The null check comes first, so .Value is never read on
                                        // an empty decimal.
                                        if (valueExternal == null || valueHystemDecimal != valueExternalDecimal.Value)
                                        {
                                            string extValue = valueExternalDecimal.HasValue
                                                ? valueExternalDecimal.Value.ToString(CultureInfo.InvariantCulture)
                                                : string.Empty;
                                            result.Add(new AttributeChange { TableName = element.DBName, RowId = id, AttributeName = field.ESRIName, CurrentValue = valueHystemDecimal.ToString(CultureInfo.InvariantCulture), ExternalValue = extValue });
                                            listOfAttributClash.Add(field.ESRIName);
                                        }

                                    }
                                    else if (!valueHystem.Equals(valueExternal))
                                    {
                                        // Other fields, and doubles with negative decimal places,
                                        // are compared unrounded with Equals on the boxed values.
                                        // A missing external value is reported as null.
                                        result.Add(new AttributeChange { TableName = element.DBName, RowId = id, AttributeName = field.ESRIName, CurrentValue = valueHystem.ToString(), ExternalValue = (valueExternal != null ? valueExternal.ToString() : null) });
                                        listOfAttributClash.Add(field.ESRIName);
                                    }
                                }
                            }
                            // Point elements also compare positions: both rows must be features
                            // with point shapes. The distance must exceed 0.1 map units, e.g. dx
                            // 0.06 and dy 0.08 give exactly 0.1 and are not flagged.
                            if (element.GeometryType == GeometryType.Point) {
                                IPoint hyPoint = (IPoint)((IFeature)row).Shape;
                                IPoint exPoint = (IPoint)((IFeature)otherRow).Shape;
                                double distanceSquare = Math.Pow(hyPoint.X - exPoint.X, 2) + Math.Pow(hyPoint.Y - exPoint.Y, 2);
                                if (Math.Sqrt(distanceSquare) > 0.1) {
                                    // The clash set records "Shape" while the reported attribute
                                    // is KOORDINATEN; only the reported change carries the pseudo
                                    // name that UpdateAttributes later recognises.
                                    listOfAttributClash.Add("Shape");
                                    result.Add(new AttributeChange { TableName = element.DBName, RowId = id, AttributeName = KOORDINATEN, CurrentValue = PointToString(hyPoint), ExternalValue = PointToString(exPoint) });
                                }
                            }

                            if (listOfAttributClash.Any())
                            {
                                // The external row is copied, not the element row, so _changed
                                // holds the external values and geometry that UpdateAttributes
                                // writes back.
                                CopyRowValuesToRowBuffer(otherRow, rowBufferChanged);
                                changedCursor.InsertRow(rowBufferChanged);
                            }
                        }
                    }
                }
            }

            // The ID column index in the external table is looked up once, using the element's ID
            // field name. Each ID value is then cast to string.
            var idxFieldIdHystem = externalTable.FindField(element.Fields.IDField.ESRIName);
            var rowBufferNew = GdbUtils.CreateRowBuffer((ITable)newFC);
            using (var fogCursor = FOGCursor.MakeSearchCursor(externalTable)) {
                using (var newCursor = FOGCursor.MakeInsertCursor(newFC)) {
                    foreach (IRow row in fogCursor.Rows) {
                        progressBar.Step();
                        string id = (string)GdbUtils.GetRowValue(row, idxFieldIdHystem);
                        string query = FogQueryConstructor.FieldEquals(element, element.Fields.IDFieldName, id);
                        IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, query);
                        // One count query per external row. Duplicates in the element table throw
                        // here, and only a count of zero writes the row to _new.
                        int matchingRowCount = element.ESRITable.RowCount(queryFilter);
                        if (matchingRowCount > 1) {
                            throw new FogValidationException($@"Table or feature class {element.DBName} contains more than one row with Name = {id}");
                        }
                        if (matchingRowCount == 0) {
                            CopyRowValuesToRowBuffer(row, rowBufferNew);
                            newCursor.InsertRow(rowBufferNew);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Clones the element's editable non-OID fields, so each created feature class gets its own
        /// field objects; it is called once for each of the three classes.
        /// </summary>
        private IEnumerable<IField> GetFields(IFogElement element) {
            var fields = new HashSet<IField>();
            for (int i = 0; i < element.ESRITable.Fields.FieldCount; i++)
            {
                var referenceField = element.ESRITable.Fields.Field[i];
                if (!referenceField.Editable || referenceField.Type == esriFieldType.esriFieldTypeOID)
                {
                    continue;
                }
                var field = (IField)((IClone)referenceField).Clone();
                fields.Add(field);
            }
            return fields;
        }

        /// <summary>
        /// Returns null when nothing matches and the single row when one matches. Reading a second
        /// row throws, naming the external dataset and the ID.
        /// </summary>
        private IRow GetRowFromTable(ITable table, string query, string id) {
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, query);
            using (FOGCursor fogCursor = FOGCursor.MakeSearchCursor(table, queryFilter, false))
            {
                IRow foundRow = null;
                foreach (IRow externalRow in fogCursor.Rows)
                {
                    if (foundRow != null)
                    {
                        throw new FogValidationException($@"External Table or feature class {((IDataset)table).Name} contains more than one row with Name = {id}");
                    }
                    foundRow = externalRow;
                }
                return foundRow;
            }
        }

        /// <summary>
        /// Copies the shape when the source is a feature, which needs the buffer to be a feature
        /// buffer. Each editable non-OID buffer field is then filled by name from the source, or
        /// set to the field's default value when the source has no such column. It is used in both
        /// directions, from element to comparison classes and back.
        /// </summary>
        private void CopyRowValuesToRowBuffer(IRow row, IRowBuffer rowBuffer)
        {
            if (row is IFeature)
            {
                ((IFeatureBuffer)rowBuffer).Shape = ((IFeature)row).Shape;
            }
            for (int i = 0; i < rowBuffer.Fields.FieldCount; i++)
            {
                IField field = rowBuffer.Fields.Field[i];
                if (!field.Editable || field.Type == esriFieldType.esriFieldTypeOID)
                {
                    continue;
                }
                string fieldName = field.Name;
                int idxRow = row.Fields.FindField(fieldName);
                if (idxRow >= 0)
                {
                    rowBuffer.Value[i] = row.Value[idxRow];
                }
                else
                {
                    rowBuffer.Value[i] = field.DefaultValue;
                }
            }
        }

        /// <summary>
        /// The first row with a given ID is accepted and each later repeat is reported with its
        /// OID; null or empty IDs are reported separately. For IDs "A", "A", "" the result holds
        /// one ambiguous-name message and one no-name message.
        /// </summary>
        private List<string> ValidateIdField(ITable table, string idFieldName, IFogProgressBar progressBar)
        {
            // Messages name the table by its workspace path combined with the dataset name.
            string tableFullName = System.IO.Path.Combine(((IDataset)table).Workspace.PathName, ((IDataset)table).Name);
            var result = new List<string>();
            var usedDescriptions = new HashSet<string>();
            int idFieldIndex = table.FindField(idFieldName);
            using (FOGCursor fogCursor = FOGCursor.MakeSearchCursor(table))
            {
                foreach (IRow row in fogCursor.Rows)
                {
                    progressBar.Step();
                    var description = (string)GdbUtils.GetRowValue(row, idFieldIndex);
                    if (string.IsNullOrEmpty(description))
                    {
                        result.Add(string.Format(Resources.NO_NAME_TEMPLATE, tableFullName, row.OID));
                    }
                    else if (usedDescriptions.Contains(description))
                    {
                        result.Add(string.Format(Resources.AMBIGIOUS_NAME_TEMPLATE, description, tableFullName, row.OID));
                    }
                    else
                    {
                        usedDescriptions.Add(description);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Formats as "(x / y)" with invariant-culture numbers, each passed to
        /// He7ModelComparer.TruncateLongString with a limit of 12.
        /// </summary>
        private string PointToString(IPoint point)
        {
            string x = He7ModelComparer.TruncateLongString(point.X.ToString(CultureInfo.InvariantCulture), 12);
            string y = He7ModelComparer.TruncateLongString(point.Y.ToString(CultureInfo.InvariantCulture), 12);
            return "(" + x + " / " + y + ")";
        }

        /// <summary>
        /// Inserts rows from the _new class into the element, skipping IDs the element already has.
        /// When a group layer is given, only the selected features of the _new layer are used, and
        /// the method returns without changes if that layer is not found or nothing is selected. A
        /// null group layer uses every row.
        /// </summary>
        public void AddNew(IFogElement element, IWorkspace comparisonWorkspace, ICompositeLayer comparisonGroupLayer,
            IFogProgressBar progressBar)
        {
            // Holds every existing element ID before inserting; each inserted ID is added too, so
            // repeated IDs within _new are inserted only once.
            var allHysIds = new HashSet<string>();

            using (var fogCursor = FOGCursor.MakeSearchCursor(element))
            {
                foreach (IRow row in fogCursor.Rows)
                {
                    string id = element.GetRowValue<string>(row, element.Fields.IDFieldName);
                    allHysIds.Add(id);
                }
            }

            string newName = element.DBName + POSTFIX_NEW;
            IFeatureClass newFC = GdbUtils.OpenFeatureClassFromWorkspace(comparisonWorkspace, newName);
            IQueryFilter newQueryFilter = null;
            if (comparisonGroupLayer != null) {
                var layer = FeatureLayerFinder.FindLayerForFeatureClass(comparisonGroupLayer, newFC);
                if (layer == null) {
                    return;
                }
                var selectedOids = CartoUtils.GetSelectedOids(layer).ToList();
                if (!selectedOids.Any()) {
                    return;
                }
                string filterForSelectedRows = FogQueryConstructor.OidInList((ITable)newFC, selectedOids);
                newQueryFilter = GdbUtils.CreateQueryFilter(string.Empty, filterForSelectedRows);
            }
            int idFieldNewElement = newFC.FindField(element.Fields.IDField.ESRIName);

            using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(element.ESRIFeatureClass)) {
                using (FOGCursor newElementCursor = FOGCursor.MakeSearchCursor(newFC, newQueryFilter)) {
                    // A single feature buffer is refilled for each insert.
                    IFeatureBuffer rowBuffer = element.ESRIFeatureClass.CreateFeatureBuffer();

                    foreach (IFeature rowNewElement in newElementCursor.Features)
                    {
                        // Steps by two per row here, unlike the single steps in the other loops.
                        progressBar.Step(2);
                        var idNewElement = (string)GdbUtils.GetRowValue(rowNewElement, idFieldNewElement);
                        if (allHysIds.Contains(idNewElement))
                        {
                            continue;
                        }
                        allHysIds.Add(idNewElement);
                        CopyRowValuesToRowBuffer(rowNewElement, rowBuffer);
                        // The structure's rows updater receives the filled buffer before the
                        // insert.
                        element.Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingRow(rowBuffer, element.ESRITable);
                        insertCursor.InsertRow(rowBuffer);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes element rows whose IDs appear in the _omitted class, using the same
        /// layer-selection rules as AddNew. The deleted IDs are then reported to the network under
        /// the element's internal name.
        /// </summary>
        public void DeleteOmitted(IFogElement element, IWorkspace comparisonWorkspace, ICompositeLayer comparisonGroupLayer,
            IFogProgressBar progressBar)
        {
            string omittedName = element.DBName + POSTFIX_OMITTED;
            IFeatureClass omittedFC = GdbUtils.OpenFeatureClassFromWorkspace(comparisonWorkspace, omittedName);
            IQueryFilter omittedFilter = null;
            if (comparisonGroupLayer != null) {
                var layer = FeatureLayerFinder.FindLayerForFeatureClass(comparisonGroupLayer, omittedFC);
                if (layer == null) {
                    return;
                }
                var selectedOids = CartoUtils.GetSelectedOids(layer).ToList();
                if (!selectedOids.Any()) {
                    return;
                }
                string filterForSelectedRows = FogQueryConstructor.OidInList((ITable)omittedFC, selectedOids);
                omittedFilter = GdbUtils.CreateQueryFilter(string.Empty, filterForSelectedRows);
            }

            var omittedIds = new HashSet<string>();

            int idFieldOmitted = omittedFC.FindField(element.Fields.IDField.ESRIName);

            using (FOGCursor omittedCursorQuery = FOGCursor.MakeSearchCursor(omittedFC, omittedFilter)) {
                foreach (IRow row in omittedCursorQuery.Rows)
                {
                    progressBar.Step();
                    var id = row.Value[idFieldOmitted] as string;
                    // Rows without an ID are ignored, since they cannot be matched to element
                    // rows.
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }
                    omittedIds.Add(id);
                }
            }
            // Returning here avoids an empty ID list query and an empty network notification.
            if (!omittedIds.Any())
            {
                return;
            }
            string idInList = FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, omittedIds);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, idInList);
            using (var cursor = FOGCursor.MakeUpdateCursor(element.ESRITable, queryFilter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    progressBar.Step();
                    // The rows updater sees each row before it is deleted.
                    element.Structure.ObjectGroupFactory.DatasetRowsUpdater.OnDeletingRow(row);
                    cursor.DeleteCurrent();
                }
            }
            // The notification carries every collected ID, including any that matched no element
            // row.
            var deletedPerElement = new Dictionary<string, IEnumerable<string>> { [element.InternalName] = omittedIds };
            m_structure.Network.OnNetworkObjectsDeleted(deletedPerElement);
        }

        /// <summary>
        /// Applies changed values from the _changed class to the element, with the same
        /// layer-selection rules as AddNew. The comparison workspace's "Aenderungen" table decides
        /// which attributes are taken for each ID. Manhole coordinate changes are applied after the
        /// update cursor closes, and the returned messages list any pipes whose length changed.
        /// </summary>
        public List<string> UpdateAttributes(IFogElement element, IWorkspace comparisonWorkspace, 
            ICompositeLayer comparisonGroupLayer, IFogProgressBar progressBar)
        {
            var result = new List<string>();
            string changedName = element.DBName + POSTFIX_CHANGED;
            IFeatureClass changedFC = GdbUtils.OpenFeatureClassFromWorkspace(comparisonWorkspace, changedName);
            IQueryFilter changedFilter = null;
            if (comparisonGroupLayer != null)
            {
                var layer = FeatureLayerFinder.FindLayerForFeatureClass(comparisonGroupLayer, changedFC);
                if (layer == null)
                {
                    return result;
                }
                var selectedOids = CartoUtils.GetSelectedOids(layer).ToList();
                if (!selectedOids.Any())
                {
                    return result;
                }
                string filterForSelectedRows = FogQueryConstructor.OidInList((ITable)changedFC, selectedOids);
                changedFilter = GdbUtils.CreateQueryFilter(string.Empty, filterForSelectedRows);
            }
            ITable changesHofT = GdbUtils.OpenDatasetFromWorkspaceAsTable(comparisonWorkspace, "Aenderungen");
            var newValues = new Dictionary<string, Dictionary<string, object>>();

            int idFieldChanged = changedFC.FindField(element.Fields.IDField.ESRIName);
            // Maps every _changed column name to its index, so attribute names from "Aenderungen"
            // can be resolved per row.
            var fieldIndexesChanged = new Dictionary<string, int>();
            for (int i = 0; i < changedFC.Fields.FieldCount; i++)
            {
                string name = changedFC.Fields.Field[i].Name;
                fieldIndexesChanged[name] = changedFC.Fields.FindField(name);
            }
            using (FOGCursor changedCursorQuery = FOGCursor.MakeSearchCursor(changedFC, changedFilter))
            {
                foreach (IFeature feature in changedCursorQuery.Features)
                {
                    progressBar.Step();
                    var id = (string)feature.Value[idFieldChanged];
                    // Attribute names are read from "Aenderungen" for this table name and ID. An
                    // ID with no entries gets an empty value set, and its element row is still
                    // passed through the updater and updated.
                    HashSet<string> changedFields = FindChangedFields(changesHofT, element.DBName, id);

                    // A repeated ID in _changed throws, naming the ID and the class path, instead
                    // of silently overwriting the first row's values.
                    if (newValues.ContainsKey(id))
                    {
                        string filePath = System.IO.Path.Combine(comparisonWorkspace.PathName, ((IDataset)changedFC).Name);
                        throw new FogValidationException(Resources.NOT_UNIQUE_NAME_IN_TABLE_FEATURE_CLASS, id, filePath);
                    }
                    newValues[id] = new Dictionary<string, object>();
                    foreach (string fieldName in changedFields)
                    {
                        if (fieldName == KOORDINATEN)
                        {
                            // The KOORDINATEN entry stores a copy of the _changed feature's shape
                            // as its new value.
                            newValues[id][fieldName] = feature.ShapeCopy;
                        }
                        else
                        {
                            int fieldIndex = -1;
                            if (fieldIndexesChanged.ContainsKey(fieldName))
                            {
                                fieldIndex = fieldIndexesChanged[fieldName];
                            }
                            // Only a positive index is used, so attribute names missing from
                            // _changed (index -1) are left out.
                            if (fieldIndex > 0)
                            {
                                object value = feature.Value[fieldIndex];
                                newValues[id][fieldName] = value;
                            }
                        }
                    }
                }
            }
            // Nothing selected or found means no element rows need updating.
            if (!newValues.Any())
            {
                return result;
            }

            string idInList = FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, newValues.Keys);

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, idInList);
            // Maps the element's ESRI field names to column indexes. An attribute name from
            // "Aenderungen" that is not in this map makes the indexer below throw
            // KeyNotFoundException.
            var fieldsByName = new Dictionary<string, int>();
            foreach (IDbSetField field in element.Fields)
            {
                if (!string.IsNullOrEmpty(field.ESRIName))
                {
                    fieldsByName[field.ESRIName] = field.ESRIIndex;
                }
            }
            var dictionaryForManholeMove = new Dictionary<string, KeyValuePair<IPoint, IPoint>>();

            using (var updateCursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, queryFilter))
            {
                foreach (IFeature feature in updateCursor.Features)
                {
                    progressBar.Step();
                    var id = element.GetRowValue<string>(feature, element.Fields.IDFieldName);
                    // Every updated feature's ID is a key here, because the filter was built from
                    // these keys.
                    var idNewValues = newValues[id];
                    foreach (var nameValuePair in idNewValues)
                    {
                        if (nameValuePair.Key == KOORDINATEN && nameValuePair.Value is IGeometry)
                        {
                            // Manhole moves are deferred: the current and new points are stored,
                            // and the feature's shape is left unchanged in this loop.
                            if (element.InternalName == "Manhole")
                            {
                                dictionaryForManholeMove[id] = new KeyValuePair<IPoint, IPoint>((IPoint)feature.ShapeCopy, (IPoint)nameValuePair.Value);
                                continue;
                            }
                            feature.Shape = (IGeometry)nameValuePair.Value;
                            continue;
                        }
                        int columnIndex = fieldsByName[nameValuePair.Key];
                        feature.Value[columnIndex] = nameValuePair.Value;
                    }
                    // The rows updater sees the changed feature before UpdateCurrent stores it.
                    element.Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingRow(feature);
                    updateCursor.UpdateCurrent();
                }
            }
            // Manholes are moved only after the update cursor is disposed, passing each ID and its
            // new point to ManholeMoveStrategy.
            var manholeMover = new ManholeMoveStrategy(element.Structure);
            foreach (var idAndCoordinatePair in dictionaryForManholeMove)
            {
                manholeMover.MoveManhole(idAndCoordinatePair.Key, idAndCoordinatePair.Value.Value);
            }
            // Adds one message with a comma-separated list of the pipes whose length changed
            // during the manhole moves.
            if (manholeMover.PipesWithLengthChange.Any())
            {
                result.Add(string.Format(Resources.LENGTH_OF_PIPES_CHANGED_DUE_TO_MANHOLE_COORDINATE_SHIFT,
                FogQueryConstructor.CreateCommaSeparatedList(manholeMover.PipesWithLengthChange)));
            }
            return result;
        }

        /// <summary>
        /// Selects rows whose Tabellenname equals the element's DB name and whose Name equals the
        /// ID, and collects their Attribut values. The set removes repeats, and no matching rows
        /// gives an empty set.
        /// </summary>
        private HashSet<string> FindChangedFields(ITable changeTable, string elementDbName, string id)
        {
            var changedFieldNames = new HashSet<string>();
            string elementQuery = FogQueryConstructor.FieldEquals("Tabellenname", elementDbName);
            string idQuery = FogQueryConstructor.FieldEquals("Name", id);
            elementQuery = FogQueryConstructor.And(elementQuery, idQuery);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, elementQuery);
            int attributIdx = changeTable.FindField("Attribut");
            using (FOGCursor rowCursor = FOGCursor.MakeSearchCursor(changeTable, queryFilter))
            {
                foreach (IRow row in rowCursor.Rows)
                {
                    changedFieldNames.Add((string)row.Value[attributIdx]);
                }
            }
            return changedFieldNames;
        }

    }
}
