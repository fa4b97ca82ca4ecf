using System.Collections.Generic;
using System.Globalization;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.Objects.GroupEditing
{
    /// <summary>
    /// Converts raw database values of a group-edited element into display text. The constructor
    /// builds, for each field index, a lookup from stored value to text. Lookups are made for
    /// domain fields, Boolean fields and fields whose origin element has a separate face field.
    /// ToTableValue uses such a lookup when one exists. Otherwise it formats doubles, applying the
    /// optional GUI factor, and falls back to ToString.
    /// </summary>
    internal class GroupValueFormats
    {
        private readonly IFogStructure m_structure;
        private readonly IFogElement m_element;
        /// <summary>
        /// Number of decimal places kept when doubles are shown.
        /// </summary>
        private const int VALUE_PRECISION = 5;
        /// <summary>
        /// Keyed by ESRI field index; each inner dictionary maps a stored value to its display
        /// text.
        /// </summary>
        private readonly Dictionary<int, IDictionary<object, string>> m_fieldValueTranslators;

        private readonly string m_nullValueText = Resources.NULL_TEXT;
        private readonly string m_falseText = Resources.FALSE_TEXT;
        private readonly string m_trueText = Resources.TRUE_TEXT;

        public GroupValueFormats(IFogElementGroupEditing groupEditing)
        {
            // Field initializers run before this body, so the null, true and false texts are
            // already set when the lookups are built.
            m_fieldValueTranslators = CollectFieldFaces(groupEditing);
            m_structure = groupEditing.Element.Structure;
            m_element = groupEditing.Element;
        }

        private Dictionary<int, IDictionary<object, string>> CollectFieldFaces(IFogElementGroupEditing group)
        {
            var result = new Dictionary<int, IDictionary<object, string>>();
            foreach (IFogField field in group.Element.Fields)
            {
                // Fields with no ESRI index cannot be addressed by index and get no lookup.
                if (field.ESRIIndex < 0)
                    continue;
                if (field.IsDomain)
                {
                    var domainCodes = field.ESRIDomain.GetDomainValuesAndNames();
                    result.Add(field.ESRIIndex, domainCodes);
                    continue;
                }
                if (field.StructureFieldType == StructureFieldType.Boolean)
                {
                    // Keys are boxed shorts, so only short values match; 0 reads as false, while 1
                    // and -1 both read as true.
                    var boolValues = new Dictionary<object, string>
                    {
                        {(short) 0, m_falseText},
                        {(short) 1, m_trueText},
                        {(short) -1, m_trueText}
                    };
                    result.Add(field.ESRIIndex, boolValues);
                    continue;
                }
                if (field.Origin == null)
                    continue;
                var originElement = field.Origin.OriginElement;
                if (originElement == null)
                    continue;

                var fields = originElement.Fields;
                // A lookup is built only when the field refers to the origin's ID field and that
                // origin has a distinct face field to display.
                if (fields.IDFieldName != field.Origin.OriginFieldName ||
                    fields.IDFieldName == fields.FaceIDFieldName)
                    continue;
                var originData = new Dictionary<object, string>();
                var idTable = originElement.ESRITable;
                IQueryFilter filter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(originElement, true, false,
                    fields.IDFieldName, fields.FaceIDFieldName),
                    string.Empty);
                using (var cursor = FOGCursor.MakeSearchCursor(idTable, filter, true))
                {
                    foreach (var row in cursor.Rows)
                    {
                        var rowId = row.GetRowValue(fields.FindESRIIndex(fields.IDFieldName));
                        // Rows with a null ID are skipped; a duplicate ID would make Add throw.
                        if (rowId == null)
                            continue;
                        // A null face value is shown as the null text.
                        var faceId = originElement.GetRowValue<string>(row, fields.FaceIDFieldName) ?? m_nullValueText;
                        originData.Add(rowId, faceId);
                    }
                }
                result.Add(field.ESRIIndex, originData);
            }
            return result;
        }

        public string ToTableValue(int fieldIndex, object databaseValue)
        {
            if (databaseValue == null)
                return m_nullValueText;
            IDictionary<object, string> valuesDictionary;
            // For a translated field, a value that is not in its lookup also shows as the null
            // text.
            if (m_fieldValueTranslators.TryGetValue(fieldIndex, out valuesDictionary))
            {
                string translationResult;
                if (valuesDictionary.TryGetValue(databaseValue, out translationResult))
                    return translationResult;
                return m_nullValueText;
            }
            if(databaseValue is double)
            {
               // For example, 1.23456789 with no factor rounds to 1.23457; with a factor of 1000
               // it becomes 1234.56789.
               double? guiFactor = m_structure.Project.GetGuiFactorForField(m_element, fieldIndex);
               if(guiFactor != null)
                   return ((System.Math.Round(((double)databaseValue) * guiFactor.Value, VALUE_PRECISION)).ToString(CultureInfo.CurrentCulture));
               return ((System.Math.Round(((double)databaseValue), VALUE_PRECISION)).ToString(CultureInfo.CurrentCulture));
            }
            return databaseValue.ToString();
        }
    }
}
