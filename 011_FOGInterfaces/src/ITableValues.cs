using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace FOG.Interfaces
{
    /// <summary>
    /// Сервис работы с таблицами "скоростей/глубин" 
    /// </summary>
    public interface ITableValues : IAbstractTableValues, ISupportInitialize, IEnumerable<IFogSpecialTablePoint>
    {
        /// <summary>
        /// Создать объект без сохранения в таблицу.
        /// </summary>
        /// <returns>Объект не сохраненный в таблице.</returns>
        IFogSpecialTablePoint CreateNewValue();

        /// <summary>
        /// Добавить новый объект FogSpecialTablePoint.
        /// </summary>
        /// <param name="value">FogSpecialTablePoint.</param>
        void AddValue(IFogSpecialTablePoint value);

        /// <summary>
        /// Удалить объект с определенным индексом.
        /// </summary>
        /// <param name="index">Индекс объекта.</param>
        void RemoveValue(int index);
        
        /// <summary>
        /// Вставка объекта FogSpecialTablePoint.
        /// </summary>
        /// <param name="point">FogSpecialTablePoint.</param>
        void InsertValue(int index, IFogSpecialTablePoint point);

        /// <summary>
        /// Получить объект FogSpecialTablePoint.
        /// </summary>
        /// <param name="index">Индекс объекта.</param>
        /// <returns>Объект IFogSpecialTablePoint.</returns>
        IFogSpecialTablePoint GetValue(int index);

        /// <summary>
        /// Индексатор получения объекта по индексу.
        /// </summary>
        /// <param name="index">Индекс.</param>
        /// <returns>Объект IFogSpecialTablePoint.</returns>
        IFogSpecialTablePoint this[int index] { get; }
        
        /// <summary>
        /// Получение объекта для "пакетных" вставок.
        /// </summary>
        /// <returns>Средство "пакетного" добавления записей.</returns>
        ITableValuesBatchInserter CreateBatchInserter();
    }
    /// <summary>
    /// Сервис пакетного добавления записей.
    /// </summary>
    public interface ITableValuesBatchInserter : IDisposable
    {
        /// <summary>
        /// Добавление объекта.
        /// </summary>
        /// <param name="value">Объект.</param>
        void Add(IFogSpecialTablePoint value);
    }
    /// <summary>
    /// Типизированный сервис работы с таблицами.
    /// </summary>
    /// <typeparam name="T">Тип точки таблицы.</typeparam>
    public interface ITableValues<T> : ITableValues
        where T : IFogSpecialTablePoint
    {
        /// <summary>
        /// Создать объект без сохранения в таблицу.
        /// </summary>
        /// <returns>Объект не сохраненный в таблице.</returns>
        new T CreateNewValue();

        /// <summary>
        /// Добавить новый объект.
        /// </summary>
        /// <param name="value">Объект.</param>
        void AddValue(T value);

        /// <summary>
        /// Вставка объекта.
        /// </summary>
        /// <param name="index">Индекс.</param>
        /// <param name="point">Объект.</param>
        void InsertValue(int index, T point);

        /// <summary>
        /// Получить объект.
        /// </summary>
        /// <param name="index">Индекс объекта.</param>
        /// <returns>Объект.</returns>
        new T GetValue(int index);

        /// <summary>
        /// Индексатор получения объекта по индексу.
        /// </summary>
        /// <param name="index">Индекс.</param>
        /// <returns>Объект.</returns>
        new T this[int index] { get; }
    }
}
