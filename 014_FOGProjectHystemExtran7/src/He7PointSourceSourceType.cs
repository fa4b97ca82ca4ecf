namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Codes start at 1 with the inflow model, which no native origin has; the value 0 is not a
    /// member, and the rest follow on implicitly as 3 to 5.
    /// </summary>
    internal enum He7PointSourceSourceType : short
    {
        [EnumMember(Value = "1")]
        InflowModel = 1,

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
