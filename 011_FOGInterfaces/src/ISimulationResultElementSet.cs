using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс объекта множественного количества элементов результата моделирования.
    /// </summary>
    public interface ISimulationResultElementSet : IEnumerable<IFOGBaseResultElement>
    {
        /// <summary>
        /// Индексатор применения, по имени элемента.
        /// </summary>
        /// <param name="name">Имя элемента.</param>
        /// <returns>Объект результата моделирования.</returns>
        IFOGBaseResultElement this[string name] { get; }

        /// <summary>
        /// Сущесвует ли указанный элемент.
        /// </summary>
        /// <param name="name">Имя элемента.</param>
        /// <returns>True - существует, false - нет.</returns>
        bool IsExist(string name);

        /// <summary>
        /// Number of result elements held in the set.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Очистить список.
        /// </summary>
        void Clear();

        /// <summary>
        /// Добавить элемент.
        /// </summary>
        /// <param name="elements">Элемент.</param>
        void AddResultElements(IEnumerable<IFOGBaseResultElement> elements);

        /// <summary>
        /// Добавить элемент числового результата.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="caption">Заглавие.</param>
        /// <param name="unit">Тип измерения.</param>
        /// <returns>Объект результата моделирования.</returns>
        IFOGValueResultElement AddNewValueResultElement(string name, string caption, string unit);

        /// <summary>
        ///  Добавить элемент числового результата.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="caption">Заглавие.</param>
        /// <param name="unit">Тип измерения.</param>
        /// <param name="zOrder">Глубина (в независимости от зоны 0, 1, ...)</param>
        /// <returns>Объект результата моделирования.</returns>
        IFOGValueResultElement AddNewValueResultElement(string name, string caption, string unit, int zOrder);

        /// <summary>
        /// Добавить элемент кривой результата.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="caption">Заглавие.</param>
        /// <param name="unit">Тип измерения.</param>
        /// <returns>Объект результата моделирования.</returns>
        IFogProfileCurveResultElement AddNewCurveResultElement(string name, string caption, string unit);

        /// <summary>
        /// Добавить элемент кривой результата.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="caption">Заглавие.</param>
        /// <param name="unit">Тип измерения.</param>
        /// <param name="zOrder">Глубина (в независимости от зоны 0, 1, ...)</param>
        /// <returns>Объект результата моделирования.</returns>
        IFogProfileCurveResultElement AddNewCurveResultElement(string name, string caption, string unit, int zOrder);

        /// <summary>
        /// Добавить элемент кривой результата.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="caption">Заглавие.</param>
        /// <param name="unit">Тип измерения.</param>
        /// <returns>Объект результата моделирования.</returns>
        IFOGManholeCurveResultElement AddNewManholeCurveResultElement(string name, string caption, string unit);

        /// <summary>
        /// Добавить элемент кривой результата.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="caption">Заглавие.</param>
        /// <param name="unit">Тип измерения.</param>
        /// <param name="zOrder">Глубина (в независимости от зоны 0, 1, ...)</param>
        /// <returns>Объект результата моделирования.</returns>
        IFOGManholeCurveResultElement AddNewManholeCurveResultElement(string name, string caption, string unit, int zOrder);

        /// <summary>
        /// Добавить элемент кривой результата.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="caption">Заглавие.</param>
        /// <param name="unit">Тип измерения.</param>
        /// <returns>Объект результата моделирования.</returns>
        IFOGPipeCurveResultElement AddNewPipeCurveResultElement(string name, string caption, string unit);

        /// <summary>
        /// Добавить элемент кривой результата.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="caption">Заглавие.</param>
        /// <param name="unit">Тип измерения.</param>
        /// <param name="zOrder">Глубина (в независимости от зоны 0, 1, ...)</param>
        /// <returns>Объект результата моделирования.</returns>
        IFOGPipeCurveResultElement AddNewPipeCurveResultElement(string name, string caption, string unit, int zOrder);

        /// <summary>
        /// Добавить элемент кривой результата.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="caption">Заглавие.</param>
        /// <param name="unit">Тип измерения.</param>
        /// <returns>Объект результата моделирования.</returns>
        IFOGPipeMultivalueCurveResultElement AddNewPipeMultivalueCurveResultElement(string name, string caption, string unit);

        /// <summary>
        /// Добавить элемент кривой результата.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="caption">Заглавие.</param>
        /// <param name="unit">Тип измерения.</param>
        /// <param name="zOrder">Глубина (в независимости от зоны 0, 1, ...)</param>
        /// <returns>Объект результата моделирования.</returns>
        IFOGPipeMultivalueCurveResultElement AddNewPipeMultivalueCurveResultElement(string name, string caption, string unit, int zOrder);

        /// <summary>
        /// Добавить элемент кривой результата.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <param name="caption">Заглавие.</param>
        /// <param name="unit">Тип измерения.</param>
        /// <returns>Объект результата моделирования.</returns>
        IProfileOutlineCurve AddNewOutlineCurve(string name, string caption, string unit);
        /// <summary>
        /// Returns the elements in drawing order by their zOrder value rather than in insertion
        /// order. Elements added without a zOrder take whatever default the implementation gives
        /// them.
        /// </summary>
        IEnumerable<IFOGBaseResultElement> GetResultElementsInZOrder();
    }
}
