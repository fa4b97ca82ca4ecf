using System.Drawing;

namespace FOG.Interfaces
{
    /// <summary>
    /// Ordered collection of axis marks, each a device coordinate paired with a text label.
    /// </summary>
    public interface ISignedAxisMarkArray
    {
        /// <summary>
        /// Количество меток.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Индексатор массива меток.
        /// </summary>
        /// <param name="index">Выбранный индекс метки.</param>
        /// <returns>Подписанная метка.</returns>
        ISignedMark this[int index] { get; set; }

        /// <summary>
        /// Добавить метку.
        /// </summary>
        /// <param name="point">Точка координат оси.</param>
        /// <param name="label">Строчная подпись.</param>
        void Add(int point, string label);

        /// <summary>
        /// Добавить метку.
        /// </summary>
        /// <param name="signedMark">Подписанная метка.</param>
        void Add(ISignedMark signedMark);

        /// <summary>
        /// Добавить массив.
        /// </summary>
        /// <param name="signedMarks">Массив меток.</param>
        void Add(ISignedAxisMarkArray signedMarks);

        /// <summary>
        /// Получить подписанную метку.
        /// </summary>
        /// <param name="index">Индекс метки.</param>
        /// <returns>Подписанная метка.</returns>
        ISignedMark Get(int index);

        /// <summary>
        /// Очистить массив.
        /// </summary>
        void Clear();

        /// <summary>
        /// Получить максимальные габариты подписанной метки.
        /// </summary>
        /// <param name="font">Шрифт.</param>
        /// <param name="templateGraphics">Поверхность отрисовки.</param>
        /// <returns>Размер метки.</returns>
        Size GetMaxSignedGabarite(Font font, Graphics templateGraphics);
    }

    /// <summary>
    /// One axis mark: Mark is the device coordinate, Label the text drawn at it.
    /// </summary>
    public interface ISignedMark
    {
        /// <summary>
        /// Отметка точки координаты.
        /// </summary>
        int Mark { get; set; }

        /// <summary>
        /// Строчная подпись.
        /// </summary>
        string Label { get; set; }
    }
}
