using ESRI.ArcGIS.Geodatabase;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Обеспечивает сервис хранения экземпляров FogRowProvider, с возможностью их
    /// прямого поиска на основе записей IRow, при этом речь идет о работе с данными объектами в целом (с частью методов)
    /// в то же время, тело данного интерфейса предназначено для использования только адаптером связан с сохранения FogRowProvider-ов
    /// в контентной БД вычислений.
    /// Предназначен для работы с объектами отдельных справочников (пока только для родительских форм этих справочников, т.к. только для
    /// них сохраняются в контент на основе форм - проще говоря исключительно для работы с Sites/Catchments-объектами).
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ISerializableFogRowProviders<out T> : IEnumerable<T>
        where T : IFogRowProvider
    {
        /// <summary>
        /// Количество уже созданных и сохраненных экземпляров внасед типа.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Попробовать получить экземпляр FogRowProvider на есновании
        /// записи в БД
        /// </summary>
        /// <param name="row">Строка таблицы FogDB.</param>
        /// <returns>Попытка получить уже существующий экземпляр FogRowProvider по 
        /// записи в БД.</returns>
        T TryGetExistingItem(IRow row);

        /// <summary>
        /// Возвращает стандарный фильтр, для получения экземпляров FogRowProvider,
        /// максимально об'единяющй их.
        /// </summary>
        /// <returns>Возвращает стандарный фильтр.</returns>
        IQueryFilter MakeStandardQuery();
    }
}
