using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс рендерер представяет реализованным слой с обработкой потока.
    /// </summary>
    public interface IValueOrientedRenderer
    {
        /// <summary>
        /// Получить интервал изменения стиля слоя в зависимости от значения.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="additionalInfo">Дополнительная информация.</param>
        /// <returns>Объект стиля.</returns>
        ISymbol GetSymbol(object value, object additionalInfo);

        /// <summary>
        /// Стиль элемента по умолчанию.
        /// </summary>
        ISymbol DefaultSymbol { get; set; }

        /// <summary>
        /// Builds the legend group that lists this renderer's symbols and labels.
        /// </summary>
        ILegendGroup MakeLegendGroup();
    }
}
