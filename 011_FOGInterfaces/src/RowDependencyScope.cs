using System;

namespace FOG.Interfaces
{
    /// <summary>
    /// Отражает вопрос о том, какие строки, зависят от значения данного объекта.
    /// Например, могут зависеть только значения данной строки, или могут зависить также и предыдущие...
    /// </summary>
    [Flags]
    public enum RowDependencyScope : short
    {
        /// <summary>
        /// Нет строк.
        /// </summary>
        None = 0,
        /// <summary>
        /// Только зависят только значения данной строки.
        /// </summary>
        Self = 1,
        /// <summary>
        /// Зависят также и значения предыдущих строк.
        /// </summary>
        PreceedingRows = 2
    }
}
