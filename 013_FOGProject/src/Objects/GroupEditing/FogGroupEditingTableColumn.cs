using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
    /// <summary>
    /// A column of the group editing table: one field of the element, shown with values of type T.
    /// Statistics are offered for numeric fields only.
    /// </summary>
    public class FogGroupEditingTableColumn<T> : IFogGroupEditingTableColumn
    {
        public FogGroupEditingTableColumn(string fieldName, StructureFieldType fieldType)
        {
            Name = fieldName;
            FieldName = fieldName;
            FieldType = fieldType;
            Caption = fieldName;
        }

        public string Name { get; private set; }

        public string Caption { get; set; }

        public string Units { get; set; }

        public int Width { get; set; }

        public string FieldName { get; private set; }

        public int FieldIndex { get; set; }

        public StructureFieldType FieldType { get; private set; }

        public bool CanHaveStatistics
        {
            get
            {
                switch (FieldType)
                {
                    case StructureFieldType.Double:
                    case StructureFieldType.Integer:
                    case StructureFieldType.Short:
                    case StructureFieldType.Long:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsReadOnly { get; set; }
    }
}
