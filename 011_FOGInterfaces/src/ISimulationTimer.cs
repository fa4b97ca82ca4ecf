using System;

namespace FOG.Interfaces
{
    /// <summary>
    /// Интрефейс представляет собой управление расчетным временем.
    /// </summary>
    public interface ISimulationTimer
    {
        /// <summary>
        /// Интервал автоматического обновления.
        /// </summary>
        TimeSpan AnimationTimerUpdateInterval { get; set; }

        /// <summary>
        /// Шаг проигывания анимации.
        /// </summary>
        TimeSpan AnimationStep { get; set; }

        /// <summary>
        /// Является ли режим просмотра - режимом анимации.
        /// </summary>
        bool IsAnimationMode { get; }

        /// <summary>
        /// Включить отсчет времени.
        /// </summary>
        void RunTimeAnimation();

        /// <summary>
        /// Выключить отсечт времени.
        /// </summary>
        void StopTimeAnimation();

        /// <summary>
        /// Количество уникальных точек времени.
        /// </summary>
        int TimeStepCount { get; }

        /// <summary>
        /// Основной шаг по времени во всем диапазоне в секундах.
        /// Является равномерным, даже если отчет по результатам расчета не равномерный по времени.
        /// </summary>
        long TimeStep { get; }

        /// <summary>
        /// Первый шаг по времени с учетом точек событий в секундах.
        /// </summary>
        long FirstTimeStep { get; }

        /// <summary>
        /// Текущий шаг по времени с учетом точек событий в секундах.
        /// </summary>
        long CurrentTimeStep { get; set; }

        /// <summary>
        /// Последний шаг по времени с учетом точек событий в секундах.
        /// </summary>
        long LastTimeStep { get; }

        /// <summary>
        /// Текущий шаг преобразованный в строку времени.
        /// </summary>
        string CurrentTimeStepAsString { get; }

        /// <summary>
        /// Текущий шаг в секундах.
        /// </summary>
        long CurrentTimeStepAsSeconds { get; set; }

        /// <summary>
        /// Событие изменения текущего шага.
        /// </summary>
        event ChangeCurrentTimeStep CurrentTimeStepChanged;

        /// <summary>
        /// Перейти в начало.
        /// </summary>
        void GoToFirstTimeStep();

        /// <summary>
        /// Перей к предыдущей точке развития.
        /// </summary>
        void GoToPreviousTimeStep();

        /// <summary>
        /// Перйти к следующей точке развития.
        /// </summary>
        void GoToNextTimeStep();

        /// <summary>
        /// Перейти в конец.
        /// </summary>
        void GoToLastTimeStep();

        /// <summary>
        /// Инициализировать данный класс для определенного набора информации по времени.
        /// </summary>
        /// <param name="simulationTimingData">Данные по времени.</param>
        void Init(ISimulationTimingData simulationTimingData, bool invokeCurrentTimeStepChange);

        /// <summary>
        /// Получить ближайшее время.
        /// </summary>
        /// <param name="time">Время для которого надо найти ближайшее.</param>
        /// <returns>Секунды расчетной точки времени.</returns>
        long GetNearestReportedTime(long time);
    }
}
