using System.Drawing;

namespace FOG.Interfaces
{
    /// <summary>
    /// Вспомогательный интерфейс для форматирования EmbeddedHtmlTable.
    /// </summary>
    public interface IRowTableObject
    {
        /// <summary>
        /// Индексатор.
        /// </summary>
        /// <param name="index">Индекс.</param>
        /// <returns>Выбранная ячейка.</returns>
        string this[int index] { get; set; }
        
        /// <summary>
        /// Шрифт.
        /// </summary>
        Font TextFont { get; set; }

        /// <summary>
        /// Цвета текста.
        /// </summary>
        Color TextColor { get; set; }

        /// <summary>
        /// Цвет обводки.
        /// </summary>
        Color BorderColor { get; set; }

        /// <summary>
        /// Цвет фона.
        /// </summary>
        Color BackColor { get; set; }

        /// <summary>
        /// Высота строки.
        /// </summary>
        int Height { get; }

        /// <summary>
        /// Ширина строки.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Приложение ячейки.
        /// </summary>
        /// <param name="cellValue">Значение ячейки.</param>
        void AddCell(string cellValue);

        /// <summary>
        /// Очищение коллекции.
        /// </summary>
        void Clear();
    }
    /// <summary>
    /// Turns a raw value into the form shown to the user; the result is typed object, so callers
    /// must not assume the input type is kept.
    /// </summary>
    public interface IValueRepresentationConverter
    {
        /// <summary>
        /// Convert value to represent values.
        /// </summary>
        /// <param name="originalValue">Orignal value.</param>
        /// <returns>Converted value.</returns>
        object ConvertValue(object originalValue);
    }

}
