/*
 * Builds the column layout of one element's group-editing grid. Initialize clears earlier state
 * and adds one string-typed column per field that has a non-negative ESRI index, skipping repeated
 * indexes and names. Each column can then be found by name, by ESRI field index, or in insertion
 * order. Sort order and sorted field are only stored here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
    public class FogElementGroupEditingPresentation : IFogElementGroupEditingPresentation
    {
        /// <summary>
        /// AddColumn keeps these three collections in step: name to column, ESRI index to name, and
        /// display order.
        /// </summary>
        private readonly Dictionary<string, IFogGroupEditingTableColumn> m_columns = new Dictionary<string, IFogGroupEditingTableColumn>();
        private readonly IDictionary<int, string> m_fieldIndexesDictionary = new Dictionary<int, string>();
        private readonly IList<string> m_fieldOrder = new List<string>();
     
        public FogElementGroupEditingPresentation()
        {
            // The default is unsorted until a caller sets SortOrder.
            SortOrder = SortOrder.None;
        }

        public void Initialize(IFogElement element)
        {
            m_fieldOrder.Clear();
            m_fieldIndexesDictionary.Clear();
            m_columns.Clear();
            foreach (IDbSetField field in element.Fields)
            {
                // Fields with a negative ESRI index get no column.
                if (field.ESRIIndex >= 0)
                {
                    var fieldName = field.InternalName;
                    // Both checks protect AddColumn, whose dictionary Add would throw on a
                    // repeated field index.
                    if (!m_fieldIndexesDictionary.ContainsKey(field.ESRIIndex) && !m_columns.ContainsKey(fieldName))
                    {
                        IFogGroupEditingTableColumn column = new FogGroupEditingTableColumn<string>(fieldName, field.StructureFieldType) { Caption = GetCaption(element, fieldName), Width = 100, FieldIndex = field.ESRIIndex };
                        AddColumn(column);
                    }
                }                
            }
        }

        /// <summary>
        /// Virtual, so a subclass can supply its own caption; the default takes the ESRI field's
        /// alias name.
        /// </summary>
        protected virtual string GetCaption(IFogElement element, string internalFieldName)
        {
            return element.Fields.FindESRIField(internalFieldName).AliasName;
        }

        private void AddColumn(IFogGroupEditingTableColumn column)
        {
            m_columns[column.Name] = column;
            m_fieldIndexesDictionary.Add(column.FieldIndex, column.Name);
            m_fieldOrder.Add(column.Name);
        }

        public IFogGroupEditingTableColumn this[string name]
        {
            get
            {
                // An unknown name throws KeyNotFoundException.
                return m_columns[name];
            }
        }

        public int FieldsCount
        {
            get
            {
                return m_columns.Count;
            }
        }

        public IEnumerable<IFogGroupEditingTableColumn> GetColumns()
        {
            // Evaluated lazily, so enumeration reflects the columns as they are at that time.
            return m_fieldOrder.Select(name => m_columns[name]);
        }

        public string GetFieldNameByIndex(int index)
        {
            string fieldName;
            // An index with no column returns null.
            m_fieldIndexesDictionary.TryGetValue(index, out fieldName);
            return fieldName;
        }

        public IEnumerable<string> FieldOrder
        {
            get { return m_fieldOrder; }
        }

        public IDictionary<int, string> FieldIndexes
        {
            get { return m_fieldIndexesDictionary; }
        }

        public SortOrder SortOrder { get; set; }

        public string SortedField { get; set; }
    }
}
