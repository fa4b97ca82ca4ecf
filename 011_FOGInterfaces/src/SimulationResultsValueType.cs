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
        UniqueValues,

        // Other names the callers use for the same values; the rest are values of their own.
        [XmlIgnore]
        ContinuousNumeric = NumericRange,
        [XmlIgnore]
        StaticValueBasedClassBreaks = NumericRange,
        [XmlIgnore]
        Classification = NumericRange,
        [XmlIgnore]
        ValueBasedUniqueValues = UniqueValues,
        [XmlEnum("Unknown")]
        Unknown = 2
    }
}
