using System.Collections.Generic;

namespace FOG.Interfaces
{
    using System.Windows.Forms;
    /// <summary>
    /// Describes how one element's fields are laid out as table columns in the group editor.
    /// </summary>
    public interface IFogElementGroupEditingPresentation
    {
        /// <summary>
        /// Must be called before the field and column members, which depend on the element's field
        /// set.
        /// </summary>
        void Initialize(IFogElement element);
        /// <summary>
        /// Valid indices run from 0 to FieldsCount - 1.
        /// </summary>
        string GetFieldNameByIndex(int index);

        SortOrder SortOrder { get; set; }
        string SortedField { get; set; }
        
        int FieldsCount { get; }
        /// <summary>
        /// Looks up a column by its name, not by its caption.
        /// </summary>
        IFogGroupEditingTableColumn this[string name] { get; }
        IEnumerable<IFogGroupEditingTableColumn> GetColumns();

        /// <summary>
        /// Internal field names in column order.
        /// </summary>
        IEnumerable<string> FieldOrder { get; }

        /// <summary>
        /// Internal field names by ESRI field index.
        /// </summary>
        IDictionary<int, string> FieldIndexes { get; }
    }
}
