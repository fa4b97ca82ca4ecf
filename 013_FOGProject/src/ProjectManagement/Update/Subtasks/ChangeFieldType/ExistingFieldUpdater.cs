/*
 * Brings an existing target field in line with its template field's type and default value,
 * dropping and recreating the field when needed. MaybeUpdateOutdatedField first detaches the field
 * from any domain planned for update. Then, for the six supported types, it either leaves the
 * field alone, sets only its default value, or rebuilds it. A rebuild backs up the values by
 * object ID, removes the indexes covering the field, and replaces the field with a clone of the
 * template field. It then restores those indexes from saved descriptions and writes the values
 * back through a converter that rounds floating values for integer targets.
 */
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType
{
    internal sealed class ExistingFieldUpdater
    {
        readonly DomainsProvider m_domainsProvider;
        /// <summary>
        /// Only these six template field types are handled. Any other type, such as blob or
        /// geometry, returns right after the domain step.
        /// </summary>
        readonly HashSet<esriFieldType> m_supportedFieldTypes;
        readonly IEventLog m_log;
        readonly string m_taskName;

        public ExistingFieldUpdater(DomainsProvider domainsProvider, IEventLog log, string taskName)
        {
            m_domainsProvider = domainsProvider;
            m_log = log;
            m_taskName = taskName;
            m_supportedFieldTypes = new HashSet<esriFieldType>
            {
                esriFieldType.esriFieldTypeDouble,
                esriFieldType.esriFieldTypeInteger,
                esriFieldType.esriFieldTypeSingle,
                esriFieldType.esriFieldTypeSmallInteger,
                esriFieldType.esriFieldTypeDate,
                esriFieldType.esriFieldTypeString
            };
        }

        /// <summary>
        /// Expects the target table to already have a field with the template field's name;
        /// FindField gives -1 otherwise. FieldsUpdater calls this only after checking that.
        /// </summary>
        public void MaybeUpdateOutdatedField(ITable targetTable, IField templateField)
        {
            var targetFieldIndex = targetTable.FindField(templateField.Name);
            var targetField = targetTable.Fields.get_Field(targetFieldIndex);

            // The domain is removed before any type or default check. A field whose domain is
            // being replaced loses it even when nothing else changes.
            if (m_domainsProvider.ShouldBeUpdated(targetField.Domain))
            {
                DisconnectFieldFromDomain(targetTable, targetField);
            }

            esriFieldType templateFieldType = templateField.Type;
            if (!m_supportedFieldTypes.Contains(templateFieldType))
            {
                return;
            }

            // When the types match, only the default value can differ. A type mismatch goes to the
            // recreate path below.
            if (targetField.Type == templateFieldType)
            {
                try
                {
                    object targetDefaultValue = targetField.DefaultValue;
                    object templateDefaultValue = templateField.DefaultValue;
                    // Equal defaults, including two null defaults, mean the field is already
                    // current.
                    if (ValuesAreaEqual(targetDefaultValue, templateDefaultValue, templateFieldType))
                    {
                        return;
                    }

                    // If the target has no default, setting the template default in place is
                    // enough. A target with a different non-null default is instead dropped and
                    // rebuilt from the template.
                    if (CommonUtils.IsNull(targetDefaultValue))
                    {
                        UpdateDefaultValue(targetTable, targetField, templateDefaultValue);
                    }
                    else
                    {
                        RecreateFieldFromTemplate(targetTable, targetFieldIndex, templateField);
                    }
                }
                catch (Exception ex)
                {
                    // Failures in the same-type branch, including a failed rebuild, are logged as
                    // warnings and the caller moves on to the next field. The type-change branch
                    // has no such handler, so its errors reach the caller.
                    m_log.AddEntry(m_taskName + " / " + Resources.UPDATE_DEFAULT_VALUE, ex.Message, EventType.Warning);
                }
            }
            else
            {
                // Only numeric template types are converted. A Date or String template whose type
                // differs from the target falls through the switch, and the field stays as it is.
                switch (templateField.Type)
                {
                    case esriFieldType.esriFieldTypeDouble:
                        ChangeFieldType<double>(targetTable, targetFieldIndex, templateField);
                        break;
                    case esriFieldType.esriFieldTypeInteger:
                        ChangeFieldType<int>(targetTable, targetFieldIndex, templateField);
                        break;
                    case esriFieldType.esriFieldTypeSingle:
                        ChangeFieldType<float>(targetTable, targetFieldIndex, templateField);
                        break;
                    case esriFieldType.esriFieldTypeSmallInteger:
                        ChangeFieldType<short>(targetTable, targetFieldIndex, templateField);
                        break;
                }
            }
        }

        /// <summary>
        /// Passing a null domain to AlterDomain clears the field's domain.
        /// </summary>
        static void DisconnectFieldFromDomain(ITable targetTable, IField targetField)
        {
            ConnectFieldToDomain(targetTable, targetField, null);
        }

        static void ConnectFieldToDomain(ITable targetTable, IField targetField, IDomain targetDomain)
        {
            // The schema lock on the table is held only while the domain is altered.
            using (new DatasetSchemaLock((IDataset)targetTable))
            {
                ((IClassSchemaEdit)targetTable).AlterDomain(targetField.Name, targetDomain);
            }
        }

        /// <summary>
        /// Types outside the switch count as equal and so never trigger an update. The caller
        /// reaches this method only with one of the six supported types.
        /// </summary>
        static bool ValuesAreaEqual(object value1, object value2, esriFieldType fieldType)
        {
            bool isEqual = true;
            switch (fieldType)
            {
                case esriFieldType.esriFieldTypeDouble:
                    isEqual = Equals<double>(value1, value2);
                    break;
                case esriFieldType.esriFieldTypeInteger:
                    isEqual = Equals<int>(value1, value2);
                    break;
                case esriFieldType.esriFieldTypeSingle:
                    isEqual = Equals<float>(value1, value2);
                    break;
                case esriFieldType.esriFieldTypeSmallInteger:
                    isEqual = Equals<short>(value1, value2);
                    break;
                case esriFieldType.esriFieldTypeDate:
                    isEqual = Equals<DateTime>(value1, value2);
                    break;
                case esriFieldType.esriFieldTypeString:
                    isEqual = StringsAreEqual(value1, value2);
                    break;
            }

            return isEqual;
        }

        /// <summary>
        /// Both values are first converted to T?. Two missing values are equal, one missing value
        /// means unequal, and otherwise CompareTo decides. For example, two values that both
        /// convert to 5 give CompareTo 0 and so true.
        /// </summary>
        static bool Equals<T>(object item1, object item2)
            where T : struct, IComparable<T>
        {
            var value1 = FogValuesConverter.ToNullableType<T>(item1);
            var value2 = FogValuesConverter.ToNullableType<T>(item2);

            if (!value1.HasValue && !value2.HasValue)
            {
                return true;
            }

            if ((value1.HasValue && !value2.HasValue) || (!value1.HasValue && value2.HasValue))
            {
                return false;
            }

            var val1 = value1.Value;
            var val2 = value2.Value;

            return val1.CompareTo(val2) == 0;
        }

        /// <summary>
        /// DBNull becomes null, and string.Compare orders null before any string. So null and an
        /// empty string count as different, while two nulls count as equal.
        /// </summary>
        static bool StringsAreEqual(object item1, object item2)
        {
            string s1 = Convert.IsDBNull(item1) ? null : (string)item1;
            string s2 = Convert.IsDBNull(item2) ? null : (string)item2;

            return string.Compare(s1, s2, StringComparison.InvariantCulture) == 0;
        }

        /// <summary>
        /// Numeric values are converted to the target field's exact CLR type before
        /// AlterDefaultValue. Date and String values pass through unchanged, and a C# null is sent
        /// as DBNull.Value, which clears the default.
        /// </summary>
        static void UpdateDefaultValue(ITable targetTable, IField targetField, object value)
        {
            using (new DatasetSchemaLock((IDataset)targetTable))
            {
                if (!CommonUtils.IsNull(value))
                {
                    switch (targetField.Type)
                    {
                        case esriFieldType.esriFieldTypeSmallInteger:
                            value = Convert.ToInt16(value);
                            break;
                        case esriFieldType.esriFieldTypeInteger:
                            value = Convert.ToInt32(value);
                            break;
                        case esriFieldType.esriFieldTypeSingle:
                            value = Convert.ToSingle(value);
                            break;
                        case esriFieldType.esriFieldTypeDouble:
                            value = Convert.ToDouble(value);
                            break;
                    }
                }

                ((IClassSchemaEdit)targetTable).AlterDefaultValue(targetField.Name, value ?? DBNull.Value);
            }
        }

        /// <summary>
        /// Holds an attribute index's name, flags and field names apart from the index object. This
        /// lets the index be rebuilt after its field has been dropped and re-added.
        /// </summary>
        [DebuggerDisplay("Name = {Name,nq}, Ascending = {IsAscending}, Unique = {IsUnique}, Fields = {FieldNames.Count}")]
        sealed class AttributeIndexInfo
        {
            public AttributeIndexInfo(string name, bool ascending, bool unique)
            {
                Name = name;
                IsAscending = ascending;
                IsUnique = unique;
                FieldNames = new List<string>();
            }

            public bool IsAscending { get; }
            public bool IsUnique { get; }
            public string Name { get; }
            public IList<string> FieldNames { get; }

            public static AttributeIndexInfo FromExistingIndex(IIndex index)
            {
                if (index == null)
                {
                    throw new ArgumentNullException("index");
                }

                var result = new AttributeIndexInfo(index.Name, index.IsAscending, index.IsUnique);
                var fields = index.Fields;
                for (int i = 0, l = fields.FieldCount; i < l; i++)
                {
                    result.FieldNames.Add(fields.get_Field(i).Name);
                }
                return result;
            }

            /// <summary>
            /// Field names are resolved against the class at the time of this call, so it must run
            /// after the recreated field exists. An empty field list, or a name the class lacks,
            /// throws InvalidOperationException.
            /// </summary>
            public IIndex CreateIndex(IClass @class)
            {
                if (FieldNames.Count <= 0)
                {
                    throw new InvalidOperationException("No field(s) specified for attribute index creation.");
                }

                // The new index uses the class's current field objects, not objects captured when
                // the description was made.
                IFieldsEdit newIndexFields = new ESRI.ArcGIS.Geodatabase.FieldsClass();
                foreach (var fieldName in FieldNames)
                {
                    var index = @class.FindField(fieldName);
                    if (index < 0)
                    {
                        throw new InvalidOperationException("Unknown field name specified for attribute index creation.");
                    }
                    newIndexFields.AddField(@class.Fields.get_Field(index));
                }

                IIndexEdit newIndex = new ESRI.ArcGIS.Geodatabase.IndexClass();
                newIndex.IsAscending = IsAscending;
                newIndex.IsUnique = IsUnique;
                newIndex.Name = Name;
                newIndex.Fields = (IFields)newIndexFields;

                return (IIndex)newIndex;
            }
        }

        void RecreateFieldFromTemplate(ITable targetTable, int targetFieldIndex, IField templateField)
        {
            // The identity converter writes each backed-up value back unchanged; this path runs
            // when only the default value differs.
            RecreateField(targetTable, targetFieldIndex, templateField, x => x);
        }

        /// <summary>
        /// Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4 before the cast to
        /// an int or short target. Other values, including integers going into a Double field, are
        /// written back as they were read.
        /// </summary>
        void ChangeFieldType<T>(ITable targetTable, int targetFieldIndex, IField templateField)
        {
            RecreateField(targetTable, targetFieldIndex, templateField, x =>
            {
                if (x is double || x is float)
                {
                    if (typeof(T) == typeof(long))
                    {
                        return (long)Math.Round(Convert.ToDouble(x));
                    }
                    if (typeof(T) == typeof(int))
                    {
                        return (int)Math.Round(Convert.ToDouble(x));
                    }
                    if (typeof(T) == typeof(short))
                    {
                        return (short)Math.Round(Convert.ToDouble(x));
                    }
                }
                return x;
            });
        }

        /// <summary>
        /// The order is: back up the values by OID, drop the indexes, drop and re-add the field,
        /// rebuild the indexes, then restore the values. A failure after the drop loses the stored values, because the
        /// backup exists only in memory.
        /// </summary>
        void RecreateField(ITable targetTable, int targetFieldIndex, IField templateField, Func<object, object> converter)
        {
            // The name and index descriptions are captured before the field is dropped, because
            // the IField and its index entries are gone afterwards.
            IField targetField = targetTable.Fields.get_Field(targetFieldIndex);
            string targetFieldName = targetField.Name;

            var indexes = targetTable.Indexes;
            var tableIndexesInfo = GetIndexesByFieldName(indexes, targetFieldName);
            // The filter reads only the object ID and this field. The same filter is reused to
            // walk the rows when the values are restored.
            var queryFilter = Common.GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(targetTable.OIDFieldName, targetFieldName), "");
            var fieldValuesBackup = BackupFieldValues(targetTable, queryFilter, targetFieldIndex);

            using (new DatasetSchemaLock((IDataset)targetTable))
            {
                if (tableIndexesInfo.Count > 0)
                {
                    // Each saved index is looked up by name and deleted only if it is still
                    // present.
                    foreach (var itemInfo in tableIndexesInfo)
                    {
                        int itemIndex;
                        indexes.FindIndex(itemInfo.Name, out itemIndex);
                        if (itemIndex >= 0)
                        {
                            var index = targetTable.Indexes.get_Index(itemIndex);
                            Common.GdbUtils.DeleteIndex(targetTable, index);
                        }
                    }
                }
                targetTable.DeleteField(targetField);
                var newField = (IFieldEdit)((IClone)templateField).Clone();
                newField.Required = false;
                // A domain planned for update gives null here, so the recreated field starts
                // without a domain.
                newField.Domain = m_domainsProvider.GetTargetDomain(templateField.Domain);

                targetTable.AddField((IField)newField);
                // Indexes are added back only after the new field exists, because CreateIndex
                // looks up its fields by name on the table.
                foreach (var itemInfo in tableIndexesInfo)
                {
                    targetTable.AddIndex(itemInfo.CreateIndex(targetTable));
                }
                targetFieldIndex = targetTable.FindField(newField.Name); // index might be changed when new field is added
            }

            // The values are written back after the schema lock's using block has ended.
            CopyValuesFromBackup(targetTable, queryFilter, targetFieldIndex, fieldValuesBackup, converter);
        }

        static void CopyValuesFromBackup(ITable targetTable, IQueryFilter queryFilter, int targetFieldIndex, FieldValuesBackup valuesBackup, Func<object, object> converter)
        {
            // A table with no rows, or a backup that read nothing, needs no edit session.
            if (valuesBackup.IsEmpty)
            {
                return;
            }

            // The restore runs as a single edit session. If any row fails, AbortEditing discards
            // the partial writes and the exception is rethrown.
            var workspaceOperation = FogWorkspaceEditingOperation.CreateWithoutEditor(((IDataset)targetTable).Workspace);
            try
            {
                workspaceOperation.StartEditing();

                using (var cursor = FOGCursor.MakeUpdateCursor(targetTable, queryFilter))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        // Every row the cursor returns must be in the backup. Extract uses the
                        // dictionary indexer, which throws KeyNotFoundException for an unknown
                        // OID.
                        var value = valuesBackup.Extract(row.OID);
                        row.Value[targetFieldIndex] = converter(value);
                        cursor.UpdateCurrent();
                    }
                }

                workspaceOperation.StopEditing(string.Empty);
            }
            catch (Exception)
            {
                workspaceOperation.AbortEditing();
                throw;
            }
        }

        /// <summary>
        /// Holds one field's values in memory, keyed by object ID, between the drop and the
        /// restore.
        /// </summary>
        class FieldValuesBackup
        {
            readonly Dictionary<int, object> m_valuesByOid;
            public FieldValuesBackup(int capacity)
            {
                // Math.Abs turns an unknown row count of -1 into a capacity of 1; a negative
                // capacity would make the Dictionary constructor throw.
                m_valuesByOid = new Dictionary<int, object>(Math.Abs(capacity));
            }

            public void Store(int oid, object value)
            {
                // A repeated OID overwrites the earlier value.
                m_valuesByOid[oid] = value;
            }

            public object Extract(int oid)
            {
                return m_valuesByOid[oid];
            }

            public bool IsEmpty => m_valuesByOid.Count == 0;
        }

        static FieldValuesBackup BackupFieldValues(ITable targetTable, IQueryFilter queryFilter, int targetFieldIndex)
        {
            // A null filter counts every row in the table.
            var rowsCount = targetTable.RowCount(null);
            var backup = new FieldValuesBackup(rowsCount);
            // A row count of -1 means the count is unknown, so the rows are still read.
            if (rowsCount != 0)
            {
                using (var cursor = FOGCursor.MakeSearchCursor(targetTable, queryFilter, true))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        var value = row.Value[targetFieldIndex];
                        backup.Store(row.OID, value);
                    }
                }
            }

            return backup;
        }

        /// <summary>
        /// Describes every index that includes the field, and gives an empty list when
        /// FindIndexesByFieldName returns null.
        /// </summary>
        static IList<AttributeIndexInfo> GetIndexesByFieldName(IIndexes targetTableIndexes, string targetFieldName)
        {
            var result = new List<AttributeIndexInfo>();
            var indexEnum = targetTableIndexes.FindIndexesByFieldName(targetFieldName);
            if (indexEnum != null)
            {
                // Reset positions the enumerator at its start before Next is called.
                indexEnum.Reset();
                IIndex currentIndex;
                while ((currentIndex = indexEnum.Next()) != null)
                {
                    var indexInfo = AttributeIndexInfo.FromExistingIndex(currentIndex);
                    result.Add(indexInfo);
                }
            }
            return result;
        }
    }
}
