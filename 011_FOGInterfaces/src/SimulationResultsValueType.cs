using System.Xml.Serialization;

namespace FOG.Interfaces
{
    /// <summary>
    /// Тип для определения набора значений.
    /// </summary>
    public enum SimulationResultsValueType
    {
        /// <summary>
        /// Числовой диапазон.
        /// </summary>
        [XmlEnum("NumericRange")]
        NumericRange,

        /// <summary>
        /// Уникальные значения.
        /// </summary>
        [XmlEnum("UniqueValues")]
        UniqueValues
    }
}
