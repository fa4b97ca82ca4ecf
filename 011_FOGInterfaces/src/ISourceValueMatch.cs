namespace FOG.Interfaces
{
    /// <summary>
    /// The outcome of matching a value from an import source; Match holds the matched object when
    /// IsMatch is true.
    /// </summary>
    public interface ISourceValueMatch
    {
        /// <summary>
        /// True, если есть соответствие.
        /// </summary>
        bool IsMatch { get; }

        /// <summary>
        /// Соответствие, объект описывающий соответствие.
        /// </summary>
        object Match { get; }

        /// <summary>
        /// True, если данное соответствие - прошло на этапе "один к одному".
        /// </summary>
        bool IsShapeToShape { get; }

        /// <summary>
        /// Имя поля источника.
        /// </summary>
        string SourceFieldName { get; }

        /// <summary>
        /// Получить nullable значение соответствия.
        /// </summary>
        /// <typeparam name="T">Тип.</typeparam>
        /// <returns>Объект содержащий информацию о соответствии.</returns>
        System.Nullable<T> GetNullableMatch<T>() where T : struct;

        /// <summary>
        /// Получить значение соответствия.
        /// </summary>
        /// <typeparam name="T">Тип.</typeparam>
        /// <returns>Объект содержащий информацию о соответствии.</returns>
        T GetMatch<T>() where T : class;
    }
}
