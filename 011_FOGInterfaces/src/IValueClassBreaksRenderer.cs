using ESRI.ArcGIS.Display;

namespace FOG.Interfaces
{
    /// <summary>
    /// Renderer that picks a symbol by which numeric interval the value falls into. Intervals are
    /// kept in the order they are added. For example, AddInterval(0, 1, s, "0-1") followed by
    /// AddInterval(1, 2, t, "1-2") gives IntervalCount 2.
    /// </summary>
    public interface IValueClassBreaksRenderer : IValueOrientedRenderer
    {
        /// <summary>
        /// Количество интревалов.
        /// </summary>
        int IntervalCount { get; }

        /// <summary>
        /// Добавить интервал изменения.
        /// </summary>
        /// <param name="from">Начало.</param>
        /// <param name="to">Конец.</param>
        /// <param name="symbol">Объект стиля.</param>
        /// <param name="label">Подпись.</param>
        void AddInterval(double from, double to, ISymbol symbol, string label);

        /// <summary>
        /// Добавить получить интервал изменения.
        /// </summary>
        /// <param name="index">Индекс.</param>
        /// <param name="from">Начало.</param>
        /// <param name="to">Конец.</param>
        /// <param name="symbol">Объект стиля.</param>
        /// <param name="label">Подпись.</param>
        void GetInterval(int index, out double from, out double to, out ISymbol symbol, out string label);
    }
}
