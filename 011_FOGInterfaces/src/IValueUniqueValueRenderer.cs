using ESRI.ArcGIS.Display;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Renderer that maps exact string values to symbols; the Values list follows the order of
    /// AddCorrespondence calls.
    /// </summary>
    public interface IValueUniqueValueRenderer : IValueOrientedRenderer
    {
        /// <summary>
        /// Количество значений.
        /// </summary>
        int ValuesCount { get; }

        /// <summary>
        /// Добавить интревал изменения.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="symbol">Обьект стиля.</param>
        /// <param name="label">Подпись.</param>
        void AddCorrespondence(string value, ISymbol symbol, string label);

        /// <summary>
        /// Получить значения.
        /// </summary>
        System.Collections.Generic.IList<string> Values { get; }

        /// <summary>
        /// Получить интревал изменения.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="symbol">Объект стиля.</param>
        /// <param name="label">Подпись.</param>

        void GetCorrespondence(string value, out ISymbol symbol, out string label);
    }
}
