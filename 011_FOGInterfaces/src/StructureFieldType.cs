/*
 * Field data types stored as short, each with an EnumMember text, so data contracts write the text
 * instead of the number.
 */
using System;
using System.Runtime.Serialization;


namespace FOG.Interfaces
{
    /// <summary>
    /// Типы полей.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example", Name = "StructureFieldType")]
    public enum StructureFieldType : short
    {
        [EnumMember(Value = "None")]
        None = 0,

        [EnumMember(Value = "Boolean")]
        Boolean = 1,

        [EnumMember(Value = "Short")]
        Short = 2,

        [EnumMember(Value = "Integer")]
        Integer = 3,

        [EnumMember(Value = "Double")]
        Double = 4,

        [EnumMember(Value = "Date")]
        Date = 5,

        [EnumMember(Value = "String")]
        String = 6,

        [EnumMember(Value = "Blob")]
        Blob = 7,

        /// <summary>
        /// The data-contract text here is LongInteger, not the member name Long; XmlSerializer,
        /// finding no XmlEnum, would write Long.
        /// </summary>
        [EnumMember(Value = "LongInteger")]
        Long = 8
    }
}
