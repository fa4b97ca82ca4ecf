using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс для работы со значениями в строке таблицы.
    /// </summary> 
    public interface ITableRowItem
    {
        /// <summary>
        /// Коллекция значений в строке.
        /// </summary>
        IEnumerable<object> Values { get; }

        /// <summary>
        /// Индексатор для доступа к значениям в строке.
        /// </summary>
        object this[int index] { get; set; }
        
        /// <summary>
        /// Количество значений в строке.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Разделитель --- для получения строки
        /// </summary>
        string Separator { get; set; }

        /// <summary>
        /// Добавление нового элемента.
        /// </summary>
        /// <param name="item">Добавляемый элемент.</param>
        void Add(double item);

        /// <summary>
        /// Добавление нового элемента.
        /// </summary>
        /// <param name="item">Добавляемый элемент.</param>
        void Add(int item);

        /// <summary>
        /// Добавление нового элемента.
        /// </summary>
        /// <param name="item">Добавляемый элемент.</param>
        void Add(string item);

        /// <summary>
        /// Добавление нового элемента.
        /// </summary>
        /// <param name="item">Добавляемый элемент.</param>
        void Add(object item);

        /// <summary>
        /// Removes all values; Count becomes zero.
        /// </summary>
        void Clear();
    }
}
