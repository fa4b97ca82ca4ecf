/*
 * An indexable, enumerable list of IProfileTableRow items that can be added one at a time or in
 * bulk, cleared, and grouped by setting name.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface ITableRowArray : IEnumerable<IProfileTableRow>
    {
        /// <summary>
        /// Индексатор.
        /// </summary>
        /// <param name="index">Индекс.</param>
        /// <returns>Объекты подходящие под данный индекс.</returns>
        IProfileTableRow this[int index] { get; set; }

        int Count { get; }

        void Add(IProfileTableRow profileTableRow);

        void AddRows(IEnumerable<IProfileTableRow> profileTableRows);

        void Clear();

        IList<string> GetSettingNames();

        /// <summary>
        /// Returns the rows tied to one of the names that GetSettingNames lists.
        /// </summary>
        IEnumerable<IProfileTableRow> GetRowsCorrespondingToSetting(string settingName);
    }
}
