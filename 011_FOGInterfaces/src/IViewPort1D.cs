namespace FOG.Interfaces
{
    /// <summary>
    /// Отображение физического интервала на интревал устройства.
    /// </summary>
    public interface IViewPort1D
    {
        /// <summary>
        /// Интревал системы камера.
        /// </summary>
        IDomain1D PhysicalInterval { get; set; }

        /// <summary>
        /// Возвращает true - если точка видна в интервале камеры, false - вне интервала.
        /// </summary>
        /// <param name="point">Точка.</param>
        /// <returns>TRUE - если точка находится в поле видимости.</returns>
        bool IsVisibleInPhysical(double point);

        /// <summary>
        /// Возвращает true - если точка видна в интервале устройства, false - вне интервала.
        /// </summary>
        /// <param name="point">Точка.</param>
        /// <returns>TRUE - если точка находится в поле видимости (в координатах устройства).</returns>
        bool IsVisibleInDevice(int point);

        /// <summary>
        /// Конвертировать физическую координату в координату устройства.
        /// </summary>
        /// <param name="point">Точка в системе каммер.</param>
        /// <returns>Точка в системе устройства.</returns>
        int ConvertToDevice(double point);

        /// <summary>
        /// Конвертировать координату устройства в физическую координату.
        /// </summary>
        /// <param name="point">Точка в системе устройства.</param>
        /// <returns>Точка в системе камер.</returns>
        double ConvertToPhysical(int point);

        /// <summary>
        /// Конвертировать координату устройства в физическую координату интервала.
        /// </summary>
        /// <param name="point">Точка.</param>
        /// <returns>Преобразованное значение.</returns>
        double ConvertToPhysicalInterval(int point);

        /// <summary>
        /// Конвертировать физическую координату интервала в координату интервала устройства.
        /// </summary>
        /// <param name="point">Точка.</param>
        /// <returns>Преобразованное значение.</returns>
        int ConvertToDeviceInterval(double point);
    }
}
