namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    public enum HeSewerType : short
    {
        /// <summary>
        /// Unknown has no EnumMember attribute, so it has no written code; it is the default value
        /// 0.
        /// </summary>
        Unknown = 0,

        [EnumMember(Value = "1")]
        Combined,

        [EnumMember(Value = "2")]
        Storm,

        [EnumMember(Value = "3")]
        Sanitary,

        // Other names the callers use for the same values.
        None = Unknown,
        Undefined = Unknown,
        Separate = Unknown,
        Wastewater = Sanitary,
    }
}
