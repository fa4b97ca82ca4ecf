/*
 * Holds the rules that import rows from external tables into one target table of the structure,
 * and checks whether an external table can be imported. Per-source-table field rules live in a
 * dictionary of TableFieldAssociations keyed by external table name, alongside special values
 * keyed by target field internal name. MapFields uses those rules to build a target-to-source
 * field name map and reports unmapped required fields and spatial reference mismatches. IsEqual
 * tests for an identical schema, and GetAppropriateTableNameIndex picks the best matching table
 * name from a list of candidates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Class to map fields in extenal tables to FOG table fields
    /// </summary>
    public class TableAssociations : ITableAssociations
    {
        /// <summary>
        /// The target element is resolved once from the structure here; later members depend on it
        /// being found.
        /// </summary>
        public TableAssociations(string targetTableName, IFogStructure structure)
        {
            Structure = structure;

            TargetElement = Structure[targetTableName];
            m_mainTables = new Dictionary<string, TableFieldAssociations>();
            m_specialValues = new Dictionary<string, SpecialFieldValueBase>();
        }

        private IFogStructure Structure { get; set; }

        public short ContentType { get; set; }

        /// <summary>
        /// A name with no rules falls back to the first stored rule set, whichever the dictionary
        /// yields first, so a single defined source table serves any name. Only when nothing is
        /// stored is a new empty set created and kept under the requested name.
        /// </summary>
        public TableFieldAssociations this[string tableName]
        {
            get
            {
                TableFieldAssociations fieldRules;
                if (m_mainTables.TryGetValue(tableName, out fieldRules) == false)
                {
                    if (m_mainTables.Count > 0)
                    {
                        fieldRules = m_mainTables.Values.First();
                    }
                    else
                    {
                        m_mainTables[tableName] =
                            fieldRules = new TableFieldAssociations(
                                TargetElement.InternalName, tableName, Structure);
                    }
                }
                return fieldRules;
            }
            set
            {
                m_mainTables[tableName] = value;
            }
        }

        private readonly Dictionary<string, TableFieldAssociations> m_mainTables;

        /// <summary>
        /// Keyed by target field internal name; an Information-type entry lets a required field
        /// stay unmapped.
        /// </summary>
        protected IDictionary<string, SpecialFieldValueBase> m_specialValues;

        public IDictionary<string, SpecialFieldValueBase> SpecialValues
        {
            get
            {
                return m_specialValues;
            }
        }

        public IFogElement TargetElement { get; private set; }

        /// <summary>
        /// Предварительное сопоставление полей и подготовка карты
        /// </summary>
        /// <param name="extTable">External table</param>
        /// <param name="map"></param>
        public MappingResult MapFields(ITable extTable, IDictionary<string, string> map)
        {
            // Looked up through the indexer, so an unknown table name reuses the first rule set or
            // creates one.
            var tableRules = this[((IDataset)extTable).Name];

            var extFieldNames = new List<string>();
            if (extTable != null)
            {
                IFields extFields = extTable.Fields;
                for (int i = 0; i < extFields.FieldCount; i++)
                {
                    IField field = extFields.Field[i];

                    // Only editable, non-geometry source fields are mapping candidates, which
                    // excludes system fields the source marks read-only and the shape.
                    if (field.Editable && field.Type != esriFieldType.esriFieldTypeGeometry)
                    {
                        extFieldNames.Add(field.Name);
                    }
                }
                CommonUtils.ReleaseComObject(extFields);
            }

            // Сопоставление остальных полей
            map.Clear();

            // The map is cleared and refilled with one entry per eligible target field, each value
            // being the matched source field name or null.
            bool fieldsAreMapped = true;
            foreach (IFogField fogField in TargetElement.Fields)
            {
                IField fldUserTable = fogField.ESRIField;

                // Invisible, unbound, read-only and geometry target fields get no map entry at
                // all.
                if (fogField.IsInvisible || fldUserTable == null
                    || fldUserTable.Editable == false ||
                    fldUserTable.Type == esriFieldType.esriFieldTypeGeometry
                    )
                {
                    continue;
                }
                string fogFieldName = fldUserTable.Name;

                string fogInternalFieldName = fogField.InternalName;
                string extTableFieldName = null;

                // Reading the indexer creates an empty converter for a field without a rule, which
                // then matches by its own logic against the source names.
                int extTableFieldIndex = tableRules[fogInternalFieldName].GetAppropriateFieldIndex(extFieldNames);
                if (extTableFieldIndex > -1)
                {
                    extTableFieldName = extFieldNames[extTableFieldIndex];
                }

                // Once a missing required field is found, later fields are still mapped but not
                // checked again.
                if (fieldsAreMapped && String.IsNullOrEmpty(extTableFieldName))
                {
                    if (fogField.IsRequired)
                    {
                        SpecialFieldValueBase specialValue;
                        // A required field left unmatched counts as an error unless a special
                        // value of type Information is registered for it.
                        if (!SpecialValues.TryGetValue(fogInternalFieldName, out specialValue) ||
                            specialValue.FieldType != SpecialFieldValueType.Information)
                        {
                            // может не быть, но необходимо сопоставление с полем из списка значений
                            fieldsAreMapped = false;
                        }
                    }
                }
                // Keyed by the target field's geodatabase name, not its internal name.
                map[fogFieldName] = extTableFieldName;
            }

            // Non-feature sources, such as plain tables, count as geometrically compatible.
            bool geometryIsCompatible = true;
            var extFeatureClass = extTable as IFeatureClass;
            if (extFeatureClass != null)
            {
                geometryIsCompatible = AreGeometrySystemsCompatible(
                    TargetElement.ESRISpatialReference, extFeatureClass.GetSpatialReference());
            }

            if (geometryIsCompatible && fieldsAreMapped)
            {
                return MappingResult.NoErrors;
            }

            // Error bits combine: 2 for an unmapped required field, 4 for incompatible geometry,
            // so both problems give 6.
            return (MappingResult)((fieldsAreMapped ? 0 : 2) | (geometryIsCompatible ? 0 : 4));
        }

        /// <summary>
        /// Accepts the pair when the general coordinate system check passes, else falls back to a
        /// datum-only test that applies only to two geographic systems.
        /// </summary>
        private bool AreGeometrySystemsCompatible(
            ISpatialReference firstSystem, ISpatialReference secondSystem)
        {
            if (GeometryUtils.AreCoordinateSystemsCompatible(firstSystem, secondSystem))
            {
                return true;
            }

            //spatial references with same CS and Datum but different geographic area (and of course different name and WKID)
            // should be considered as compatible
            var geographicFirst = firstSystem as IGeographicCoordinateSystem;
            var geographicSecond = secondSystem as IGeographicCoordinateSystem;
            // Two geographic systems sharing a datum are accepted even when their extents or names
            // differ. Datums are compared by factory code when one is defined, otherwise by name.
            if (geographicFirst != null && geographicSecond != null)
            {
                IDatum datumFirst = geographicFirst.Datum;
                IDatum datumSecond = geographicSecond.Datum;
                return datumFirst.FactoryCode != 0
                    ? datumFirst.FactoryCode == datumSecond.FactoryCode
                    : string.Equals(datumFirst.Name, datumSecond.Name, StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        /// <summary>
        /// An existing entry for the name is kept and the new rules are dropped.
        /// </summary>
        public void AddMainTable(string tableName, TableFieldAssociations fieldRules)
        {
            if (!m_mainTables.ContainsKey(tableName))
                m_mainTables.Add(tableName, fieldRules);
        }

        /// <summary>
        /// Throws from IDictionary.Add if the field already has a special value.
        /// </summary>
        public void AddSpecialValue(string fogFieldName, SpecialFieldValueBase defaultValue)
        {
            SpecialValues.Add(fogFieldName, defaultValue);
        }

        /// <summary>
        /// Checks shape field name and shape type for feature classes, then field count, and then
        /// names and types position by position, with lengths compared for string fields only.
        /// </summary>
        public bool IsEqual(ITable table)
        {
            var tableElement = TargetElement.ESRITable;

            // A feature class target needs a feature class source with the same shape field and
            // type; a table target rejects any feature class.
            if (TargetElement.IsFeatureClass)
            {
                var featureClass = table as IFeatureClass;
                if (featureClass == null
                    || featureClass.ShapeFieldName != TargetElement.ESRIFeatureClass.ShapeFieldName
                    || featureClass.ShapeType != TargetElement.ESRIFeatureClass.ShapeType)
                {
                    return false;
                }
            }
            else
            {
                if (table is IFeatureClass)
                {
                    return false;
                }
            }

            // Fields are compared by position, so the same fields in another order count as
            // different.
            if (table.Fields.FieldCount != tableElement.Fields.FieldCount)
            {
                return false;
            }

            for (int i = 0; i < table.Fields.FieldCount; i++)
            {
                IField field1 = table.Fields.get_Field(i);
                IField field2 = tableElement.Fields.get_Field(i);
                if (field1.Name != field2.Name || field1.Type != field2.Type
                    || (field1.Type == esriFieldType.esriFieldTypeString && field1.Length != field2.Length)
                    )
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Tries ever looser matches and returns the index of the first hit, or -1 when nothing
        /// matches or no target is set.
        /// </summary>
        public int GetAppropriateTableNameIndex(IList<string> candidates, bool exactMatch)
        {
            var targetElement = TargetElement;
            if (targetElement != null)
            {
                int resIndex;

                // First pass: exact, case-sensitive match of any stored source table name.
                foreach (var iter in m_mainTables.Keys)
                {
                    if ((resIndex = candidates.IndexOf(iter)) > -1)
                    {
                        return resIndex;
                    }
                }

                // Second pass: the target's database name exactly.
                if ((resIndex = candidates.IndexOf(targetElement.DBName)) > -1)
                {
                    return resIndex;
                }

                // Third pass per stored name: equal ignoring case, or, when exactMatch is false,
                // contained in the candidate. With key "roads" and candidates "roads_2" and
                // "ROADS", exact matching returns 1 and loose matching returns 0.
                foreach (var iter in m_mainTables.Keys)
                {
                    for (int i = 0; i < candidates.Count; i++)
                    {
                        if (string.Compare(candidates[i], iter, StringComparison.CurrentCultureIgnoreCase) == 0
                            || (exactMatch == false && FirstStringContainsSecond(candidates[i], iter)))
                        {
                            return i;
                        }
                    }
                }
                if (exactMatch)
                {
                    return -1;
                }
                // Last pass only for loose matching: candidates containing the target's internal
                // or database name.
                for (int i = 0; i < candidates.Count; i++)
                {
                    if (FirstStringContainsSecond(candidates[i], targetElement.InternalName)
                        || FirstStringContainsSecond(candidates[i], targetElement.DBName))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Case-insensitive under the current culture.
        /// </summary>
        private bool FirstStringContainsSecond(string stringA, string stringB)
        {
            return stringA.IndexOf(stringB, StringComparison.CurrentCultureIgnoreCase) > -1;
        }
    }
}
