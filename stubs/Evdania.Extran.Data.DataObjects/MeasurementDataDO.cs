// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class MeasurementDataDO and the field descriptions of its specification).
namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// A measurement data record as the model database stores it; Specification names its columns.
    /// </summary>
    public class MeasurementDataDO : MessdatenDO
    {
        /// <summary>The columns of the measurement data table.</summary>
        public static class Specification
        {
            /// <summary>The network element the series belongs to.</summary>
            public static readonly FieldSpecification Element = new FieldSpecification("Element");

            /// <summary>What the series holds (EZeitreihe).</summary>
            public static readonly FieldSpecification Type = new FieldSpecification("Type");
        }
    }

    /// <summary>One column of a data object's table.</summary>
    public sealed class FieldSpecification
    {
        public FieldSpecification(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
