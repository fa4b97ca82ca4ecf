namespace FOG.Interfaces
{
    /// <summary>
    /// Describes the reported time range of a simulation, measured in seconds.
    /// </summary>
    public interface ISimulationTimingData
    {
        /// <summary>
        /// Начальное время.
        /// </summary>
        long StartTime { get; set; }

        /// <summary>
        /// Конечное время.
        /// </summary>
        long EndTime { get; set; }

        /// <summary>
        /// Количество шагов.
        /// </summary>
        int StepCount { get; }

        /// <summary>
        /// Подразумеваемый шаг.
        /// </summary>
        long ImpliedStep { get; set; }

        /// <summary>
        /// Получить следующий ближайший шаг времени.
        /// </summary>
        /// <param name="time">Время.</param>
        /// <returns>Следующее время.</returns>
        long GetNextTime(long time);

        /// <summary>
        /// Получить предыдущий ближайший шаг времени.
        /// </summary>
        /// <param name="time">Время.</param>
        /// <returns>Предыдущее время.</returns>
        long GetPreviousTime(long time);

        /// <summary>
        /// Получить отображаемое время на основе текущего времени в секундах.
        /// </summary>
        /// <param name="index">Индекс.</param>
        /// <returns>Отображаемое время на основе текущего времени в секундах.</returns>
        long GetTime(int index);

        /// <summary>
        /// Получить ближайший индекс.
        /// </summary>
        /// <param name="time">Время.</param>
        /// <returns>Индекс.</returns>
        int GetNearestIndex(long time);

        /// <summary>
        /// Получить преобразованное время с учетом настроек конвертации.
        /// </summary>
        /// <param name="time">Время.</param>
        /// <returns>Преобразованное время.</returns>
        string ToString(long time);

        /// <summary>
        /// Конвертор времени в секундах в строку отображения, всина стандартных.
        /// Может быть так, что будут специально изменены настройки форматирования для целей правильно
        /// работы алгоритма.
        /// </summary>
        IFogTimeInfoConverter DefaultConverter { get; }
    }
}
