namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Codes start at 2; the values 0 and 1 are not members, and the rest follow on implicitly as 3
    /// to 5.
    /// </summary>
    internal enum He7PointSourceSourceType : short
    {
        [EnumMember(Value = "2")]
        Direct = 2,

        [EnumMember(Value = "3")]
        FreshWaterConsumption,

        [EnumMember(Value = "4")]
        Persons,

        [EnumMember(Value = "5")]
        MeasurementData,
    }
}
