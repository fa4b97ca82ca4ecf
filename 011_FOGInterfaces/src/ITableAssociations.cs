using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс,описывающий связь многотабличных данных с данными из внешних таблиц.
    /// 
    /// </summary>
   public interface ITableAssociations
    {
        /// <summary>
        /// Целевой элемент.
        /// </summary>
        IFogElement TargetElement { get; }

        /// <summary>
        /// Получить подходящий индекс имени таблицы.
        /// </summary>
        /// <param name="candidates">Имя таблиц.</param>
        /// <param name="exactMatch">True-точное соответствие.</param>
        /// <returns>Индекс.</returns>
        int GetAppropriateTableNameIndex(IList<string> candidates, bool exactMatch);

        /// <summary>
        /// Тип содержания.
        /// </summary>
        short ContentType { get; set; }
    }
}
